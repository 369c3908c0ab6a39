using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ingenuity.Properties;
using Pritelio.Atlanta.Extensions;
using Pritelio.Pathways.Interfaces;
using Pathways.Common;
using ReactiveUI;

namespace Ingenuity
{
	public class IngenuityViewModel : ReactiveObject, IPathwaysViewModelWithSelectableConditions
	{
		private readonly ReadOnlyCollection<IPathwaysCondition> conditions;
		private readonly ReadOnlyCollection<IPathwaysExportable> exportables;
		private readonly ReadOnlyCollection<IdentifierType> identifierTypes;
		private readonly IProvideFriendlyPathwaysNames names;
		private readonly ISettings settings;
		private readonly ObservableAsPropertyHelper<bool> canExport;
		private IPathwaysExportable selectedExportable;
		private IPathwaysCondition selectedCondition1;
		private IPathwaysCondition selectedCondition2;
		private IdentifierType selectedIdentifierType;

		public IngenuityViewModel(IPathwaysDataSource dataSource, ISettings settings)
		{
			// Conditions are copied once, so later changes to the source are not seen.
			conditions = new ReadOnlyCollection<IPathwaysCondition>(dataSource.Conditions.ToArray());

			var exportables = new List<IPathwaysExportable>(2)
			{
				new OverRepresentationAnalysis("Create a list", dataSource)
			};
			// Fold change needs two conditions, so the dataset export is offered only when at
			// least two exist. The list export is always present and first.
			if(conditions.Count > 1)
			{
				exportables.Add(new SingleEnrichmentAnalysis("Upload expression dataset", dataSource, Statistics.CalculateFoldChange, false));
			}
			this.exportables = new ReadOnlyCollection<IPathwaysExportable>(exportables);

			// First cannot throw, because the list always holds the list export.
			selectedExportable = this.exportables.First();
			selectedCondition1 = conditions.FirstOrDefault();
			// Null when fewer than two conditions exist, which keeps CanExport false until a
			// second one is chosen.
			selectedCondition2 = conditions.Skip(1).FirstOrDefault();

			names = dataSource.Names;

			this.settings = settings;
			// Compound data gets compound identifier types; any other plural name gets protein
			// types.
			identifierTypes = names.CompoundNamePlural == "compounds" ? IdentifierType.CompoundIdentifierTypes : IdentifierType.ProteinIdentifierTypes;
			// A saved name that is not in the current list falls back to the first type.
			selectedIdentifierType = identifierTypes.FirstOrDefault(type => type.Name == settings.IdentifierTypeName) ?? identifierTypes.First();
			// Every change of the selected identifier type is written straight to user settings.
			this.WhenAny(me => me.SelectedIdentifierType, change => change.Value)
				.SubscribeChecked(SaveSettings);

			// Both conditions must be set. Only enrichment analyses reject the same condition on
			// both sides; a list may use one condition twice.
			canExport = this.WhenAny(x => x.SelectedExportable, x => x.SelectedCondition1, x => x.SelectedCondition2,
			                    (exportable, condition1, condition2) => condition1.Value != null && condition2.Value != null &&
					!(exportable.Value is EnrichmentAnalysis && condition1.Value.Equals(condition2.Value)))
				.ToProperty(this, me => me.CanExport);
		}

		/// <summary>
		/// Exports to IPA
		/// </summary> 
		/// <returns>Returns the number of genes exported</returns>
		/// <param name="ipaService">IPA Service</param>
		public int Export(IIpaService ipaService)
		{
			// Comparison exports send identifier and fold-change pairs, others send identifiers
			// only. Either way, the count returned is the number of rows passed to the service.
			if(SelectedExportable.RequiresComparison)
			{
				var geneExpressions = SelectedExportable.EvaluateComparison(SelectedCondition1, SelectedCondition2).ToArray();
				ipaService.UploadDataset(geneExpressions, selectedIdentifierType.Name);
				return geneExpressions.Length;
			}
			var geneIds = SelectedExportable.Evaluate(SelectedCondition1, SelectedCondition2).ToArray();
			ipaService.CreateList(geneIds, selectedIdentifierType.Name);
			return geneIds.Length;
		}

		/// <summary>
		/// List of exportables
		/// </summary>
		public IEnumerable<IPathwaysExportable> Exportables { get { return exportables; } }

		/// <summary>
		/// Selected exportable. Setting causes changes to PropertyChanged
		/// </summary>
		public IPathwaysExportable SelectedExportable
		{
			get { return selectedExportable; }
			set { this.RaiseAndSetIfChanged(ref selectedExportable, value); }
		}

		/// <summary>
		/// Determines if an export can be performed. False if a condition is missing, or if an EnrichmentAnalysis
		/// has the same condition selected twice
		/// </summary>
		public bool CanExport { get { return canExport.Value; } }

		/// <summary>
		/// Collection of conditions
		/// </summary>
		public IList<IPathwaysCondition> Conditions { get { return conditions; } }

		/// <summary>
		/// Selected condition 1. Setting causes changes to PropertyChanged
		/// </summary>
		public IPathwaysCondition SelectedCondition1
		{
			get { return selectedCondition1; }
			set { this.RaiseAndSetIfChanged(ref selectedCondition1, value); }
		}

		/// <summary>
		/// Selected condition 2. Setting causes changes to PropertyChanged
		/// </summary>
		public IPathwaysCondition SelectedCondition2
		{
			get { return selectedCondition2; }
			set { this.RaiseAndSetIfChanged(ref selectedCondition2, value); }
		}

		/// <summary>
		/// Returns the friendly names accesor
		/// </summary>
		/// <returns>the friendly names accesor</returns>
		public IProvideFriendlyPathwaysNames Names { get { return names; } }

		/// <summary>
		/// Identifier types
		/// </summary>
		public IEnumerable<IdentifierType> IdentifierTypes { get { return identifierTypes; } }

		/// <summary>
		/// Selected identifier type. Setting causes changes to PropertyChanged
		/// </summary>
		public IdentifierType SelectedIdentifierType
		{
			get { return selectedIdentifierType; }
			set { this.RaiseAndSetIfChanged(ref selectedIdentifierType, value); }
		}

		/// <summary>
		/// Save the settings to user settings
		/// </summary>
		/// <param name="value">Setting value</param>
		private void SaveSettings(IdentifierType value)
		{
			settings.IdentifierTypeName = value.Name;
			settings.Save();
		}
	}
}

/*
 * Runs IngenuityViewModel against a recording IPA service and checks the hidden fields of the HTML
 * forms that the two writers produce. Export returns how many identifiers went out: the list
 * export sends all of them, and the dataset upload sends only those with a numeric fold change of
 * the second condition over the first. The other tests pin when CanExport holds, which identifier
 * types are offered and how the choice is saved, and which export carries a warning.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Pathways.Common;
using Xunit;

namespace Ingenuity.Tests
{
	public class ExportTests
	{
		/// <summary>
		/// Columns 1-2 form condition A and columns 3-4 form condition B; C3 is all zero, so its
		/// fold change is 0/0.
		/// </summary>
		private const string TwoConditions = "Identifier,A,A,B,B\nC1,1,3,15,17\nC2,7,9,1,3\nC3,0,0,0,0\n";

		private static string[] Inputs(string html)
		{
			// Gives the hidden inputs as name=value in document order, so a test checks both the
			// fields and their sequence.
			return Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\"")
				.Cast<Match>().Select(match => match.Groups[1].Value + "=" + match.Groups[2].Value).ToArray();
		}

		[Fact]
		public void CreateListSendsEveryIdentifierWithTheSelectedType()
		{
			var viewModel = TestData.ViewModel(TestData.Source(TwoConditions));
			var service = new RecordingIpaService();

			// All three identifiers are sent, C3 included; with fresh settings the selected type
			// is the first, cas.
			Assert.Equal(3, viewModel.Export(service));
			Assert.Equal(new[] { "C1", "C2", "C3" }, service.GeneIds);
			Assert.Equal("cas", service.GeneIdType);

			var html = new StringWriter();
			using(var writer = new CreateListFormWriter(html, "cas", "https://ipa.test/pa/", "utf-8"))
			{
				writer.WriteGeneId("C1");
				writer.WriteGeneId("C2");
			}
			Assert.Contains("<meta charset=\"utf-8\" />", html.ToString());
			Assert.Contains("action=\"https://ipa.test/pa/api/v2/mylist\" method=\"POST\"", html.ToString());
			Assert.Equal(new[] { "applicationname=Progenesis", "geneidtype=cas", "geneid=C1", "geneid=C2" }, Inputs(html.ToString()));
		}

		[Fact]
		public void UploadDatasetSendsFoldChangesAndDropsNaN()
		{
			var viewModel = TestData.ViewModel(TestData.Source(TwoConditions));
			viewModel.SelectedExportable = viewModel.Exportables.Last();
			var service = new RecordingIpaService();

			Assert.Equal(2, viewModel.Export(service));
			// C1's means, 2 for A and 16 for B, give 8; C2's 2 over 8 is 0.25, expected as -4;
			// C3's NaN is dropped, so the count is 2.
			Assert.Equal(new[] { new PathwaysComparison("C1", 8), new PathwaysComparison("C2", -4) }, service.GeneExpressions);

			var culture = Thread.CurrentThread.CurrentCulture;
			// German culture would write 1.5 as 1,5, so this checks invariant formatting; the
			// finally restores the thread's culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			var html = new StringWriter();
			try
			{
				using(var writer = new UploadDatasetFormWriter(html, "kegg", "https://ipa.test/pa/"))
				{
					writer.WriteExpressionValue("C1", 1.5);
				}
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
			Assert.Contains("action=\"https://ipa.test/pa/api/v2/dataupload\"", html.ToString());
			// Without a charset argument the writer emits no meta tag.
			Assert.DoesNotContain("<meta", html.ToString());
			Assert.Equal(new[] { "applicationname=Progenesis", "geneidtype=kegg", "expvaltype=foldchange", "geneid=C1", "expvalue=1.5" }, Inputs(html.ToString()));
		}

		[Fact]
		public void DatasetExportNeedsTwoConditions()
		{
			var viewModel = TestData.ViewModel(TestData.Source("Identifier,A,A\nC1,1,2\n"));

			Assert.Equal(new[] { "Create a list" }, viewModel.Exportables.Select(exportable => exportable.Name));
			// With one condition there is no second to select, so CanExport is false even for the
			// list export.
			Assert.Null(viewModel.SelectedCondition2);
			Assert.False(viewModel.CanExport);
		}

		[Fact]
		public void CanExportRefusesTheSameConditionOnlyForEnrichment()
		{
			var viewModel = TestData.ViewModel(TestData.Source(TwoConditions));
			Assert.True(viewModel.CanExport);

			// The same condition on both sides is allowed for a list, but not for the dataset
			// upload, which compares them.
			viewModel.SelectedCondition2 = viewModel.SelectedCondition1;
			Assert.True(viewModel.CanExport);

			viewModel.SelectedExportable = viewModel.Exportables.Last();
			Assert.False(viewModel.CanExport);

			viewModel.SelectedCondition2 = viewModel.Conditions[1];
			Assert.True(viewModel.CanExport);

			viewModel.SelectedCondition1 = null;
			Assert.False(viewModel.CanExport);
		}

		[Fact]
		public void IdentifierTypesFollowTheDataAndTheSettings()
		{
			Assert.Equal(new[] { "cas", "kegg", "hmdb", "pubchem" }, TestData.ViewModel(TestData.Source(TwoConditions)).IdentifierTypes.Select(type => type.Name));
			Assert.Equal(new[] { "swissprot", "genpept", "ginumber" }, TestData.ViewModel(TestData.Source(TwoConditions, "proteins")).IdentifierTypes.Select(type => type.Name));

			// A saved name selects the matching type, choosing a type stores its name and saves
			// exactly once, and an unknown name falls back to Cas.
			var settings = new RecordingSettings { IdentifierTypeName = "hmdb" };
			var viewModel = TestData.ViewModel(TestData.Source(TwoConditions), settings);
			Assert.Same(IdentifierType.Hmdb, viewModel.SelectedIdentifierType);

			var saves = settings.Saves;
			viewModel.SelectedIdentifierType = IdentifierType.PubChem;
			Assert.Equal("pubchem", settings.IdentifierTypeName);
			Assert.Equal(saves + 1, settings.Saves);

			settings.IdentifierTypeName = "unknown";
			Assert.Same(IdentifierType.Cas, TestData.ViewModel(TestData.Source(TwoConditions), settings).SelectedIdentifierType);
		}

		[Fact]
		public void WarningsDependOnTheFilter()
		{
			var unfiltered = TestData.ViewModel(TestData.Source(TwoConditions)).Exportables.ToArray();
			Assert.Contains("compounds", unfiltered[0].Warning);
			Assert.Contains("abundance", unfiltered[0].Warning);
			Assert.DoesNotContain("{", unfiltered[0].Warning);
			Assert.Null(unfiltered[1].Warning);

			// With the filter applied, the warning moves from the list export to the dataset
			// upload.
			var filtered = TestData.ViewModel(TestData.Source(TwoConditions, "proteins", true)).Exportables.ToArray();
			Assert.Null(filtered[0].Warning);
			Assert.Contains("proteins", filtered[1].Warning);
			Assert.DoesNotContain("{", filtered[1].Warning);
		}
	}
}

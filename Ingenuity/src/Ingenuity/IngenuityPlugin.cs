using Pritelio.Atlanta.Extensions;
using Pritelio.Pathways.Interfaces;
using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.ComponentModel.Composition;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Windows;
using System.Windows.Input;
using Ingenuity.Properties;
using ReactiveUI;

namespace Ingenuity
{
	/// <summary>
	/// MEF discovers the plugin through this export.
	/// </summary>
	[Export(typeof(IPathwaysPlugin2))]
	public class IngenuityPlugin : IPathwaysPlugin2
	{
		private IngenuityViewModel viewModel;
		private IngenuityView view;
		private IProvideFriendlyPathwaysNames friendlyNames;
		private ReactiveCommand<Unit, Unit> action;
		private readonly Subject<int> actionComplete = new Subject<int>();

		public void Initialize(IPathwaysDataSource dataSource)
		{
			friendlyNames = dataSource.Names;

			// Upgrade settings if needed
			if(Settings.Default.UpgradeNeeded)
			{
				Settings.Default.Upgrade();
				Settings.Default.UpgradeNeeded = false;
				Settings.Default.Save();
			}

			viewModel = new IngenuityViewModel(dataSource, Settings.Default);
			view = new IngenuityView() { DataContext = viewModel };
		}

		public string Name { get { return "IPA: Ingenuity Pathway Analysis"; } }

		public Version Version { get { return GetType().Assembly.GetName().Version; } }

		/// <summary>
		/// Requires Initialize first, since the command reads viewModel.
		/// </summary>
		public IDisposable Activate()
		{
			// Remake on each activation since a combination of an Export action and a condition switch
			// put the command into a weird state where the can execute didn't update and the action could execute without
			// certain conditions being met (i.e. they weren't meant to be able to be together)
			// The immediate scheduler runs Export and raises CanExecuteChanged on the calling (UI) thread, as WPF needs.
			action = ReactiveCommand.Create(() => { }, viewModel.WhenAny(x => x.CanExport, x => x.Value), ImmediateScheduler.Instance);

			var container = new CompositeDisposable();
			// Export runs only through the command. Disposing the container ends the subscription
			// and clears the command, so Action returns null while inactive.
			container.Add(action.SubscribeChecked(_ => Export()));
			container.Add(Disposable.Create(() => { action = null; }));
			return container;
		}

		private void Export()
		{
			// Reports the number of exported items to ActionComplete subscribers.
			actionComplete.OnNext(viewModel.Export(new IpaService()));
		}

		public UIElement UserInterface { get { return view; } }
		
		public string Verb { get { return string.Format("Export {0} to IPA", friendlyNames.CompoundNamePlural); } }
		
		public ICommand Action { get { return action; } }
		
		public IObservable<int> ActionComplete { get { return actionComplete; } }

		public Window Parent { get; set; }
	}
}

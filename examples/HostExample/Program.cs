// Plays the host program's part: reads a data file, finds the plug-in through MEF, shows its view and runs its action.
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Pritelio.Pathways.Interfaces;

namespace HostExample
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			IPathwaysDataSource dataSource;
			// The data source reads the whole file in its constructor, so the reader can close
			// before the plug-in starts; args[0] must be the CSV path.
			using(var reader = File.OpenText(args[0]))
			{
				dataSource = new CsvDataSource(reader, "compounds", "abundance", false);
			}

			// MEF searches only the executable's folder, and there only files named Ingenuity.dll.
			using(var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "Ingenuity.dll")))
			{
				var plugin = container.GetExportedValue<IPathwaysPlugin2>();
				plugin.Initialize(dataSource);
				using(plugin.Activate())
				using(plugin.ActionComplete.Subscribe(count => Console.WriteLine("Exported: {0}", count)))
				{
					var button = new Button { Content = plugin.Verb, Command = plugin.Action };
					// Docked first, the button stays at the bottom while the plug-in's view, added
					// last, fills the space left above it.
					DockPanel.SetDock(button, Dock.Bottom);
					var panel = new DockPanel();
					panel.Children.Add(button);
					panel.Children.Add(plugin.UserInterface);
					plugin.Parent = new Window { Title = plugin.Name, Content = panel, Width = 420, SizeToContent = SizeToContent.Height };
					// Run blocks until the window closes, so the activation and the subscription
					// stay alive for the whole session.
					new Application().Run(plugin.Parent);
				}
			}
		}
	}
}

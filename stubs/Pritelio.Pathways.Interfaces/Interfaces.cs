// Stand-in for the host program's plug-in API: only the members that the plug-in and Pathways.Common call or implement.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Pritelio.Pathways.Interfaces
{
	/// <summary>A plug-in that the host finds through MEF, initializes, shows and runs.</summary>
	public interface IPathwaysPlugin2
	{
		void Initialize(IPathwaysDataSource dataSource);
		string Name { get; }
		Version Version { get; }
		IDisposable Activate();
		UIElement UserInterface { get; }
		string Verb { get; }
		ICommand Action { get; }
		IObservable<int> ActionComplete { get; }
		Window Parent { get; set; }
	}

	/// <summary>The user's data that the host hands to a plug-in.</summary>
	public interface IPathwaysDataSource
	{
		IProvideFriendlyPathwaysNames Names { get; }
		IEnumerable<IPathwaysCondition> Conditions { get; }
		IEnumerable<IPathwaysCompound> Compounds { get; }
		bool IsFilterApplied { get; }
	}

	public interface IProvideFriendlyPathwaysNames
	{
		string CompoundNamePlural { get; }
		string Measurement { get; }
	}

	public interface IPathwaysCondition
	{
		string Name { get; }
		IEnumerable<string> Samples { get; }
	}

	public interface IPathwaysCompound
	{
		string Identifier { get; }
		double NormalizedExpressionData(string sample);
	}
}

/*
 * WPF control for the IPA export panel; IngenuityPlugin creates it and sets an IngenuityViewModel
 * as its DataContext.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Pritelio.Atlanta.Extensions;
using Pritelio.Pathways.Interfaces;
using Pathways.Common;
using Pathways.SharedFiles;

namespace Ingenuity
{
	public partial class IngenuityView : UserControl
	{
		public IngenuityView()
		{
			// Loads the XAML markup; it must run before any named element is used.
			InitializeComponent();
		}
	}
}

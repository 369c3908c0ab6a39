/*
 * WPF user control that loads its XAML-defined layout when constructed.
 */
using Pritelio.Pathways.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace Pathways.SharedFiles
{
	public partial class ConditionsSelector : UserControl
	{
		public ConditionsSelector()
		{
			InitializeComponent();
		}
	}
}

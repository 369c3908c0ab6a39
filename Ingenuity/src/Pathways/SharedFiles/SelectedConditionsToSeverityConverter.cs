using Pritelio.Atlanta.Controls.ValidationPanel;
using Pritelio.Atlanta.Extensions;
using Pritelio.Pathways.Interfaces;
using Pathways.Common;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pathways.SharedFiles
{
	/// <summary>
	/// Converts the selected conditions of a product, database, or program to a severity
	/// </summary>
	public class SelectedConditionsToSeverityConverter : IMultiValueConverter
	{
		/// <summary>
		/// Convert the selected conditions of a product, database, or program to a severity
		/// </summary>
		/// <param name="values">The selected conditions</param>
		/// <param name="targetType">Severity</param>
		/// <param name="parameter">Not used</param>
		/// <param name="culture">Not used</param>
		/// <returns>Error for the same condition, Information otherwise</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// The helper yields the two selected conditions as a pair, or null when the bound
			// values do not form one.
			var conditions = SelectedConditionsConvertersHelper.GetSelectedConditionsFromValues(values);

			// With no pair, UnsetValue lets the binding fall back to its default. Choosing the
			// same condition twice is an Error; any distinct pair is only Information.
			return conditions == null ? DependencyProperty.UnsetValue : conditions.Item1.Equals(conditions.Item2) ? Severity.Error : Severity.Information;
		}

		/// <summary>
		/// Not supported
		/// </summary>
		/// <returns>Not relevant</returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
	}
}

/*
 * Turns two selected conditions from a WPF multi-binding into a status message. It gives an error
 * text when the same condition is chosen twice and otherwise an info text naming both. Conversion
 * works in one direction only.
 */
using System;
using System.Globalization;
using Pritelio.Pathways.Interfaces;
using System.Windows;
using System.Windows.Data;

namespace Pathways.Common
{
    public class SelectedConditionsToMessageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var selectedConditions = SelectedConditionsConvertersHelper.GetSelectedConditionsFromValues(values);

            if (selectedConditions == null)
            {
                // UnsetValue tells the binding to use its fallback or default value while the two
                // conditions are not both set.
                return DependencyProperty.UnsetValue;
            }

            return selectedConditions.Item1.Equals(selectedConditions.Item2)
                ? ErrorMessage()
                : InfoMessage(selectedConditions.Item1, selectedConditions.Item2);
        }

        private static string InfoMessage(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            // The resource format receives the first condition's name as {0} and the second
            // condition's name as {1}.
            return string.Format(Properties.Resources.EnrichmentConditionsInfo, condition1.Name, condition2.Name);
        }

        private static string ErrorMessage()
        {
            return Properties.Resources.SelectDifferentConditionsForEnrichment;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

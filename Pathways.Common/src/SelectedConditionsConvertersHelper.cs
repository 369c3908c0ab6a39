/*
 * Extracts the first two bound values as a pair of conditions for multi-value converters. It
 * returns null when the two are not both available.
 */
using System;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public static class SelectedConditionsConvertersHelper
    {
        public static Tuple<IPathwaysCondition, IPathwaysCondition> GetSelectedConditionsFromValues(
            object[] values)
        {
            // Values beyond the first two are ignored.
            if (values.Length < 2)
            {
                return null;
            }

            var condition1 = values[0] as IPathwaysCondition;
            var condition2 = values[1] as IPathwaysCondition;

            if (condition1 == null || condition2 == null)
            {
                return null;
            }

            return Tuple.Create(condition1, condition2);
        }
    }
}

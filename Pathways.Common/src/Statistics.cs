/*
 * Compares a compound's average normalized expression between two conditions, either as a clamped
 * log10 ratio or as a signed fold change.
 */
using System;
using System.Linq;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public static class Statistics
    {
        private const double logFoldChangeLimit = 6.0;

        public static double CalculateBoundedLogFoldChange(IPathwaysCompound compound, IPathwaysCondition control, IPathwaysCondition treatment)
        {
            // Treatment goes in the numerator, so higher treatment expression gives a positive
            // result.
            return CalculateBoundedLogFoldChange(GetAverageExpressionValue(compound, treatment),
                GetAverageExpressionValue(compound, control));
        }

        private static double GetAverageExpressionValue(IPathwaysCompound compound, IPathwaysCondition condition)
        {
            return condition.Samples.Average(sample => compound.NormalizedExpressionData(sample));
        }

        public static double CalculateBoundedLogFoldChange(double a, double b)
        {
            var logFoldChange = Math.Log10(a/b);
            // Clamps the result to the range -6 to 6. A zero denominator with a positive numerator
            // gives infinity, which clamps to 6, while a NaN ratio stays NaN.
            logFoldChange = Math.Min(Math.Max(logFoldChange, -logFoldChangeLimit), logFoldChangeLimit);
            return logFoldChange;
        }

        public static double CalculateFoldChange(IPathwaysCompound compound, IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            var averageCase = GetAverageExpressionValue(compound, condition1);
            var averageControl = GetAverageExpressionValue(compound, condition2);

            // Returns the larger average divided by the smaller, negated when condition1 is
            // higher. Averages of 2 and 8 give 4, averages of 8 and 2 give -4, and equal averages
            // give 1.
            if (averageControl >= averageCase)
            {
                return averageControl/averageCase;
            }

            return -(averageCase/averageControl);
        }
    }
}

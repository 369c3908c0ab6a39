/*
 * Enrichment analysis that scores each compound with one number from a supplied calculator for the
 * two conditions, keyed by the compound identifier. The base class drops NaN scores, and the
 * remaining scores may be shifted by their shared mean.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public class SingleEnrichmentAnalysis : EnrichmentAnalysis
    {
        private readonly Func<IPathwaysCompound, IPathwaysCondition, IPathwaysCondition, double> calculator;

        public SingleEnrichmentAnalysis(string name, IPathwaysDataSource dataSource, Func<IPathwaysCompound, IPathwaysCondition, IPathwaysCondition, double> calculator, bool recenterNeeded)
            : base(name, dataSource, recenterNeeded)
        {
            this.calculator = calculator;
        }

        protected override IEnrichmentValue ValueSelector(IPathwaysCompound compound, IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            return new SingleValueEnrichment(compound.Identifier, calculator(compound, condition1, condition2));
        }

        private class SingleValueEnrichment : IEnrichmentValue
        {
            private readonly string name;
            private double value;

            public SingleValueEnrichment(string name, double value)
            {
                this.name = name;
                this.value = value;
            }

            public bool IsValid
            {
                // NaN is the only invalid case; infinities still count as valid.
                get { return !double.IsNaN(value); }
            }

            public IEnumerable<double> Values
            {
                get { return new[] {value}; }
            }

            public void Recenter(double mean)
            {
                // Mutates this instance, so the base class must keep the same objects between
                // recentering and output.
                value -= mean;
            }

            public string ToLine()
            {
                // Output is tab-separated, uses the invariant culture and shows up to two
                // decimals: 1.234 prints as 1.23 and 2.0 prints as 2.
                return string.Format(CultureInfo.InvariantCulture, "{0}\t{1:0.##}", name, value);
            }

            public PathwaysComparison ToComparison()
            {
                return new PathwaysComparison(name, value);
            }
        }
    }
}

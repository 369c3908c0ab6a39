/*
 * Scores every compound of a data source for a pair of conditions and exports the valid scores
 * either as text lines or as name and value comparisons. Subclasses supply ValueSelector, which
 * wraps each compound in an IEnrichmentValue. EvaluateCore filters those values and, when asked
 * to, recenters them. The two public Evaluate methods differ only in how they shape the output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public abstract class EnrichmentAnalysis : IPathwaysExportable
    {
        private readonly string name;
        private readonly IPathwaysDataSource dataSource;
        private readonly bool recenterNeeded;
        private readonly string warning;

        protected EnrichmentAnalysis(string name, IPathwaysDataSource dataSource, bool recenterNeeded)
        {
            this.name = name;
            this.dataSource = dataSource;
            this.recenterNeeded = recenterNeeded;

            // The warning is set only for filtered data; otherwise Warning stays null.
            if (dataSource.IsFilterApplied)
            {
                warning = string.Format(Properties.Resources.FilteredEnrichment, dataSource.Names.CompoundNamePlural);
            }
        }

        public string Name
        {
            get { return name; }
        }

        public bool RequiresComparison
        {
            get { return true; }
        }

        public IEnumerable<string> Evaluate(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            return EvaluateCore(condition1, condition2)
                .Select(d => d.ToLine());
        }

        protected abstract IEnrichmentValue ValueSelector(IPathwaysCompound compound, IPathwaysCondition condition1, IPathwaysCondition condition2);

        public IEnumerable<PathwaysComparison> EvaluateComparison(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            return EvaluateCore(condition1, condition2)
                .Select(d => d.ToComparison());
        }

        private IEnumerable<IEnrichmentValue> EvaluateCore(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            // ToArray is required because Recenter mutates the value objects. A lazy query would
            // build fresh, unrecentered values each time it was enumerated later.
            var values = dataSource.Compounds
                .Select(item => ValueSelector(item, condition1, condition2))
                .Where(item => item.IsValid)
                .ToArray();
            // Returning early stops Average from throwing on an empty sequence when no compound
            // yields a valid value.
            if (!values.Any())
            {
                return Enumerable.Empty<IEnrichmentValue>();
            }

            if (recenterNeeded)
            {
                // The mean covers every number of every item. For example, values 1, 2 and 6 give
                // a mean of 3 and become -2, -1 and 3.
                var mean = values.SelectMany(item => item.Values).Average(item => item);

                Parallel.ForEach(values, item => item.Recenter(mean));
            }

            return values;
        }

        #region Nested type: IEnrichmentValue

        protected interface IEnrichmentValue
        {
            bool IsValid { get; }
            IEnumerable<double> Values { get; }
            void Recenter(double mean);
            string ToLine();
            PathwaysComparison ToComparison();
        }

        #endregion

        public string Warning
        {
            get { return warning; }
        }
    }
}

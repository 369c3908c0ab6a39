/*
 * Exports the identifiers of all compounds in a data source without any per-condition scoring, so
 * the conditions passed in are ignored. It reports RequiresComparison as false and produces no
 * comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public class OverRepresentationAnalysis : IPathwaysExportable
    {
        private readonly string name;
        private readonly IPathwaysDataSource dataSource;
        private readonly string warning;

        public OverRepresentationAnalysis(string name, IPathwaysDataSource dataSource)
        {
            this.name = name;
            this.dataSource = dataSource;

            // Unlike the enrichment analyses, the warning appears when no filter is applied and
            // stays null when one is.
            if (!dataSource.IsFilterApplied)
            {
                warning = string.Format(Properties.Resources.UnfilteredOverrepresentation, dataSource.Names.CompoundNamePlural, dataSource.Names.Measurement);
            }
        }

        public string Name
        {
            get { return name; }
        }

        public IEnumerable<string> Evaluate(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            // The query is deferred, so the compounds are enumerated only when the result is.
            return dataSource.Compounds.Select(feature => feature.Identifier);
        }

        public IEnumerable<PathwaysComparison> EvaluateComparison(IPathwaysCondition condition1, IPathwaysCondition condition2)
        {
            throw new NotSupportedException();
        }

        public bool RequiresComparison
        {
            get { return false; }
        }

        public string Warning
        {
            get { return warning; }
        }
    }
}

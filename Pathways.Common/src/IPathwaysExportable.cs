/*
 * Contract for an analysis that exports results for two conditions, either as text lines or, when
 * RequiresComparison is true, as named numeric comparisons.
 */
using System.Collections.Generic;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public interface IPathwaysExportable
    {
        string Name { get; }
        IEnumerable<string> Evaluate(IPathwaysCondition condition1, IPathwaysCondition condition2);
        bool RequiresComparison { get; }
        string Warning { get; }
        IEnumerable<PathwaysComparison> EvaluateComparison(IPathwaysCondition condition1, IPathwaysCondition condition2);
    }
}

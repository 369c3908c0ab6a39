/*
 * Exposes a list of conditions and the two chosen from it for a pairwise comparison.
 */
using System.Collections.Generic;
using Pritelio.Pathways.Interfaces;

namespace Pathways.Common
{
    public interface IPathwaysViewModelWithSelectableConditions
    {
        IList<IPathwaysCondition> Conditions { get; }
        IPathwaysCondition SelectedCondition1 { get; }
        IPathwaysCondition SelectedCondition2 { get; }
    }
}

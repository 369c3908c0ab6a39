/*
 * Declares a contract for sending either a list of gene identifiers or a set of comparison
 * results, each passed with the name of its identifier type.
 */
using System.Collections.Generic;
using Pathways.Common;
using Pritelio.Pathways.Interfaces;

namespace Ingenuity
{
	public interface IIpaService
	{
		void CreateList(IEnumerable<string> geneIds, string geneIdType);
		void UploadDataset(IEnumerable<PathwaysComparison> geneExpressions, string geneIdType);
	}
}

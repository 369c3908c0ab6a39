/*
 * Builds the test inputs: a CSV data source whose measurement is always abundance, and a view
 * model over fresh recording settings unless a test passes its own. RecordingSettings counts calls
 * to Save, and RecordingIpaService keeps the last arguments it received.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ingenuity;
using Ingenuity.Properties;
using Pathways.Common;
using Pritelio.Pathways.Interfaces;

namespace Ingenuity.Tests
{
	internal static class TestData
	{
		public static CsvDataSource Source(string csv, string plural = "compounds", bool filtered = false)
		{
			return new CsvDataSource(new StringReader(csv), plural, "abundance", filtered);
		}

		public static IngenuityViewModel ViewModel(IPathwaysDataSource source, RecordingSettings settings = null)
		{
			return new IngenuityViewModel(source, settings ?? new RecordingSettings());
		}
	}

	internal class RecordingSettings : ISettings
	{
		public string IdentifierTypeName { get; set; }
		public int Saves { get; private set; }
		public void Save() { Saves++; }
	}

	internal class RecordingIpaService : IIpaService
	{
		public string GeneIdType;
		public string[] GeneIds;
		public PathwaysComparison[] GeneExpressions;

		/// <summary>
		/// ToArray copies the identifiers at call time, so tests can compare them after Export
		/// returns.
		/// </summary>
		public void CreateList(IEnumerable<string> geneIds, string geneIdType) { GeneIds = geneIds.ToArray(); GeneIdType = geneIdType; }

		public void UploadDataset(IEnumerable<PathwaysComparison> geneExpressions, string geneIdType) { GeneExpressions = geneExpressions.ToArray(); GeneIdType = geneIdType; }
	}
}

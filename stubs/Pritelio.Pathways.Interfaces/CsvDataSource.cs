// Stand-in for the host program's data source: reads a CSV table whose header names each sample's condition
// ("Identifier,A,A,B,B") and whose rows hold a compound's identifier, then a value for each sample.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Pritelio.Pathways.Interfaces
{
	public class CsvDataSource : IPathwaysDataSource, IProvideFriendlyPathwaysNames
	{
		private readonly List<IPathwaysCondition> conditions = new List<IPathwaysCondition>();
		private readonly List<IPathwaysCompound> compounds = new List<IPathwaysCompound>();

		public CsvDataSource(TextReader reader, string compoundNamePlural, string measurement, bool isFilterApplied)
		{
			CompoundNamePlural = compoundNamePlural;
			Measurement = measurement;
			IsFilterApplied = isFilterApplied;

			// A sample is named by its column number, so the samples of one condition stay apart.
			var header = reader.ReadLine().Split(',').Select(cell => cell.Trim()).ToArray();
			var columns = Enumerable.Range(1, header.Length - 1).ToArray();
			foreach(var group in columns.GroupBy(column => header[column]))
			{
				conditions.Add(new Condition(group.Key, group.Select(SampleName).ToArray()));
			}

			string line;
			while((line = reader.ReadLine()) != null)
			{
				if(line.Trim().Length == 0) { continue; }
				var cells = line.Split(',');
				compounds.Add(new Compound(cells[0].Trim(), columns.ToDictionary(SampleName, column => double.Parse(cells[column], CultureInfo.InvariantCulture))));
			}
		}

		private static string SampleName(int column) { return column.ToString(CultureInfo.InvariantCulture); }

		public IProvideFriendlyPathwaysNames Names { get { return this; } }
		public IEnumerable<IPathwaysCondition> Conditions { get { return conditions; } }
		public IEnumerable<IPathwaysCompound> Compounds { get { return compounds; } }
		public bool IsFilterApplied { get; private set; }
		public string CompoundNamePlural { get; private set; }
		public string Measurement { get; private set; }

		private class Condition : IPathwaysCondition
		{
			public Condition(string name, IEnumerable<string> samples) { Name = name; Samples = samples; }
			public string Name { get; private set; }
			public IEnumerable<string> Samples { get; private set; }
		}

		private class Compound : IPathwaysCompound
		{
			private readonly IDictionary<string, double> values;
			public Compound(string identifier, IDictionary<string, double> values) { Identifier = identifier; this.values = values; }
			public string Identifier { get; private set; }
			public double NormalizedExpressionData(string sample) { return values[sample]; }
		}
	}
}

/*
 * Checks the shared analysis code directly: SingleEnrichmentAnalysis turns two conditions into
 * tab-separated lines and name-value pairs, Statistics bounds its log fold change, and the
 * converters helper pairs values only when it gets two conditions.
 */
using System.Linq;
using Pathways.Common;
using Xunit;

namespace Ingenuity.Tests
{
	public class PathwaysCommonTests
	{
		[Fact]
		public void EnrichmentGivesLinesWithAtMostTwoDecimalsAndPairs()
		{
			// C1 gives 7/3, shown as 2.33; C2 gives 2/4, a ratio below one, shown as -2; C3's 0/0
			// is dropped.
			var source = TestData.Source("Identifier,A,B\nC1,3,7\nC2,4,2\nC3,0,0\n");
			var analysis = new SingleEnrichmentAnalysis("Fold change", source, Statistics.CalculateFoldChange, false);
			var conditions = source.Conditions.ToArray();

			Assert.Equal(new[] { "C1\t2.33", "C2\t-2" }, analysis.Evaluate(conditions[0], conditions[1]));
			Assert.Equal(new[] { "C1", "C2" }, analysis.EvaluateComparison(conditions[0], conditions[1]).Select(pair => pair.Name));
			Assert.Equal(-2, analysis.EvaluateComparison(conditions[0], conditions[1]).Last().Value);
		}

		[Fact]
		public void RecentringShiftsTheMeanToZero()
		{
			var source = TestData.Source("Identifier,A,B\nC1,1,10\nC2,1,100\nC3,1,1000000\n");
			// The log10 changes are 1, 2 and 6; their mean of 3 is subtracted to give -2, -1 and
			// 3.
			var analysis = new SingleEnrichmentAnalysis("Log fold change", source, Statistics.CalculateBoundedLogFoldChange, true);
			var conditions = source.Conditions.ToArray();

			Assert.Equal(new[] { "C1\t-2", "C2\t-1", "C3\t3" }, analysis.Evaluate(conditions[0], conditions[1]));
		}

		[Fact]
		public void BoundedLogFoldChangeIsClampedAndKeepsNaN()
		{
			Assert.Equal(3, Statistics.CalculateBoundedLogFoldChange(1000, 1), 10);
			// A ratio of 1e9 would give 9, and 0/1 would give negative infinity; both are clamped
			// to ±6, while 0/0 stays NaN.
			Assert.Equal(6, Statistics.CalculateBoundedLogFoldChange(1e9, 1));
			Assert.Equal(-6, Statistics.CalculateBoundedLogFoldChange(0, 1));
			Assert.True(double.IsNaN(Statistics.CalculateBoundedLogFoldChange(0, 0)));
		}

		[Fact]
		public void ConvertersHelperPairsTwoConditionsOnly()
		{
			var conditions = TestData.Source("Identifier,A,B\n").Conditions.ToArray();

			var pair = SelectedConditionsConvertersHelper.GetSelectedConditionsFromValues(new object[] { conditions[0], conditions[1] });
			Assert.Same(conditions[0], pair.Item1);
			Assert.Same(conditions[1], pair.Item2);
			Assert.Null(SelectedConditionsConvertersHelper.GetSelectedConditionsFromValues(new object[] { conditions[0] }));
			// A single value yields null, and so does any value that is not a condition.
			Assert.Null(SelectedConditionsConvertersHelper.GetSelectedConditionsFromValues(new object[] { conditions[0], "unset" }));
		}
	}
}

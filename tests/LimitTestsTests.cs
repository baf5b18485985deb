using System.Linq;
using NationalInstruments.TestStand.SeqEdit.Support;
using Xunit;

namespace Tests
{
	public class LimitTestsTests
	{
		static T Cell<T>(PanelTest test, string label) where T : System.Windows.Forms.Control
		{
			PropertyPanelControl grid = test.Find<PropertyPanelControl>("mLimitsPropPanelControl");
			return (T)grid.Rows.First(row => row.Label == label).Control;
		}

		static string[] Labels(PanelTest test)
		{
			return test.Find<PropertyPanelControl>("mLimitsPropPanelControl").Rows.Select(row => row.Label).ToArray();
		}

		[Fact]
		public void NumericLimitComparisonAndLimitsLandInTheStep()
		{
			PanelTest test = new PanelTest("NumericLimitTest", "NumericLimitTestLimitsTabInfo");
			Cell<TSExprTextBox>(test, "COMPARISON").Text = "\"GTLT\"";
			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "1.5";
			Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text = "9";

			Assert.Equal("GTLT", test.Host.Step.GetValString("Comp", 0));
			Assert.Equal(1.5, test.Host.Step.GetValNumber("Limits.Low", 0));
			Assert.Equal(9.0, test.Host.Step.GetValNumber("Limits.High", 0));
		}
	}
}

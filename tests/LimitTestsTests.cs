/*
 * The tests open limit-test step panels through PanelTest, type into the panels' expression boxes
 * or pick combo box items, and then read back what each panel wrote into the host's step
 * properties. Grid, Cell and Labels reach the limits panel's property grid by row label, so every
 * row lookup depends on the labels the panel gives its rows. The first group checks that each edit
 * lands in the step; the second checks the limits panel's rules on comparison type, numeric
 * format, expressions and invalid limits.
 */
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class LimitTestsTests
	{
		/// <summary>
		/// PanelTest.Find searches the whole control tree and indexes the first match, so a renamed
		/// grid control throws here rather than returning null.
		/// </summary>
		static PropertyPanelControl Grid(PanelTest test)
		{
			return test.Find<PropertyPanelControl>("mLimitsPropPanelControl");
		}

		static T Cell<T>(PanelTest test, string label) where T : Control
		{
			// First throws when no row has the label, and the cast throws when the row holds a
			// different control type. Both therefore fail the test at the lookup.
			return (T)Grid(test).Rows.First(row => row.Label == label).Control;
		}

		/// <summary>
		/// The labels come back in grid order, so array assertions on them check the order of the
		/// rows as well as which rows are present.
		/// </summary>
		static string[] Labels(PanelTest test)
		{
			return Grid(test).Rows.Select(row => row.Label).ToArray();
		}

		/// <summary>
		/// Opens the limits tab of a numeric limit step, the starting point for most of the rules
		/// tests below.
		/// </summary>
		static PanelTest NumericLimits()
		{
			return new PanelTest("NumericLimitTest", "NumericLimitTestLimitsTabInfo");
		}

		// ---- one test a job ----

		[Fact]
		public void NumericLimitComparisonAndLimitsLandInTheStep()
		{
			PanelTest test = NumericLimits();
			// The box holds an expression, so the literal is quoted. The step then stores the bare
			// GTLT with UseCompExpr false.
			Cell<TSExprTextBox>(test, "COMPARISON").Text = "\"GTLT\"";
			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "1.5";
			Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text = "9";

			Assert.Equal("GTLT", test.Host.Step.GetValString("Comp", 0));
			Assert.False(test.Host.Step.GetValBoolean("UseCompExpr", 0));
			Assert.Equal(1.5, test.Host.Step.GetValNumber("Limits.Low", 0));
			Assert.Equal(9.0, test.Host.Step.GetValNumber("Limits.High", 0));
		}

		[Fact]
		public void NumericLimitDataSourceLandsInTheStep()
		{
			PanelTest test = new PanelTest("NumericLimitTest", "NumericLimitTestDataSourceTabInfo");
			// The data source shows its default expression before any edit.
			Assert.Equal("Step.Result.Numeric", test.Find<TSExprTextBox>("mDataSourceExprTextBox").Text);
			test.Find<TSExprTextBox>("mDataSourceExprTextBox").Text = "Locals.Voltage";
			Assert.Equal("Locals.Voltage", test.Host.Step.GetValString("DataSource", 0));
		}

		[Fact]
		public void StringValueComparisonAndExpectedStringLandInTheStep()
		{
			PanelTest test = new PanelTest("StringValueTest", "StringValueTestLimitsTabInfo");
			test.Find<TSExprTextBox>("mComparisonTypeExprTextBox").Text = "\"CaseSensitive\"";
			test.Find<TSExprTextBox>("mExpectedStringExprTextBox").Text = "\"PASS\"";

			Assert.Equal("CaseSensitive", test.Host.Step.GetValString("Comp", 0));
			Assert.Equal("PASS", test.Host.Step.GetValString("Limits.String", 0));
			Assert.False(test.Host.Step.GetValBoolean("Limits.UseStringExpr", 0));
		}

		[Fact]
		public void StringValueDataSourceLandsInTheStep()
		{
			PanelTest test = new PanelTest("StringValueTest", "StringValueTestDataSourceTabInfo");
			test.Find<TSExprTextBox>("mDataSourceExprTextBox").Text = "Locals.Reply";
			Assert.Equal("Locals.Reply", test.Host.Step.GetValString("DataSource", 0));
		}

		[Fact]
		public void PassFailDataSourceLandsInTheStep()
		{
			PanelTest test = new PanelTest("PassFailTest", "PassFailTestTabInfo");
			test.Find<TSExprTextBox>("mDataSourceExprEdit").Text = "Locals.Ok";
			Assert.Equal("Locals.Ok", test.Host.Step.GetValString("DataSource", 0));
		}

		[Fact]
		public void TheQuickSelectMenuOffersTheContextsNumbersAndPutsTheChosenOneInTheStep()
		{
			PanelTest test = new PanelTest("NumericLimitTest", "NumericLimitTestDataSourceTabInfo");
			// Adds a numeric local to the host's context before the quick-select button is
			// pressed. The menu then lists it ahead of the step's own result, and clicking it
			// writes that expression as the data source.
			test.Host.Context.Lookup("Locals").AddChild(new PropertyObject("Voltage", PropertyValueTypes.PropValType_Number));
			test.Find<TSExprTextBox>("mDataSourceExprTextBox").PerformButtonClick(new ExpressionEditButton(NumericLimitTestDataSourceSettingsPanel.quickSelectionButton));

			ContextMenuStrip menu = ((NumericLimitTestDataSourceSettingsPanel)test.Panel).mContextMenuDataSource;
			Assert.Equal(new[] { "Locals.Voltage", "Step.Result.Numeric" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
			menu.Items[0].PerformClick();
			Assert.Equal("Locals.Voltage", test.Host.Step.GetValString("DataSource", 0));
		}

		// ---- the rules the limits panel rests on ----

		[Fact]
		public void ComparisonTypeDecidesWhichLimitsShowAndCanBeEdited()
		{
			PanelTest test = NumericLimits();
			// At the default comparison, both limits show and the high limit can be edited.
			Assert.Equal(new[] { "COMPARISON", "LOW_LIMIT", "HIGH_LIMIT", "UNITS", "NUM_FORMAT" }, Labels(test));
			Assert.True(Cell<TSExprTextBox>(test, "HIGH_LIMIT").Enabled);

			// GT compares against the low limit only; LOG uses no limit at all. EQT replaces the
			// two limit rows with threshold and nominal rows.
			Cell<TSExprTextBox>(test, "COMPARISON").Text = "\"GT\"";
			Assert.True(Cell<TSExprTextBox>(test, "LOW_LIMIT").Enabled);
			Assert.False(Cell<TSExprTextBox>(test, "HIGH_LIMIT").Enabled);

			Cell<TSExprTextBox>(test, "COMPARISON").Text = "\"LOG\"";
			Assert.False(Cell<TSExprTextBox>(test, "LOW_LIMIT").Enabled);
			Assert.False(Cell<TSExprTextBox>(test, "HIGH_LIMIT").Enabled);

			Cell<TSExprTextBox>(test, "COMPARISON").Text = "\"EQT\"";
			Assert.Equal(new[] { "COMPARISON", "THRESHOLD_TYPE", "NOMINAL_VALUE", "LOWER_THRESHOLD", "UPPER_THRESHOLD", "UNITS", "NUM_FORMAT" }, Labels(test));
			Cell<TSExprTextBox>(test, "THRESHOLD_TYPE").Text = "\"DELTA\"";
			Cell<TSExprTextBox>(test, "NOMINAL_VALUE").Text = "5";
			Assert.Equal("DELTA", test.Host.Step.GetValString("Limits.ThresholdType", 0));
			Assert.Equal(5.0, test.Host.Step.GetValNumber("Limits.Nominal", 0));
		}

		[Fact]
		public void NumericFormatAppliesToEveryLimitAndTheResult()
		{
			PanelTest test = NumericLimits();
			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "10";
			Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text = "255";
			TSComboBox format = Cell<TSComboBox>(test, "NUM_FORMAT");
			// IndexOfValue selects the item by its format value rather than its position in the
			// list.
			format.SelectedIndex = format.Items.IndexOfValue("%#x");

			// One format choice is written to both limits and to Result.Numeric. The high limit
			// box redisplays 255 as 0xff, while the stored number stays 255.
			Assert.Equal("%#x", test.Host.Step.Lookup("Limits.Low").NumericFormat);
			Assert.Equal("%#x", test.Host.Step.Lookup("Limits.High").NumericFormat);
			Assert.Equal("%#x", test.Host.Step.Lookup("Result.Numeric").NumericFormat);
			Assert.Equal("0xff", Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text);
			Assert.Equal(255.0, test.Host.Step.GetValNumber("Limits.High", 0));
		}

		[Fact]
		public void TheNumericFormatChangesOnAStepTypeWithoutTheNominalAndThresholdProperties()
		{
			PanelTest test = NumericLimits();
			PropertyObject limits = test.Host.Step.Lookup("Limits");
			// Strips the nominal and threshold properties, so the format change must still reach
			// the limits the step type does have.
			foreach (string name in new[] { "Nominal", "NominalExpr", "UseNominalExpr", "ThresholdType", "ThresholdTypeExpr", "UseThresholdTypeExpr" })
				limits.RemoveChild(limits.FindChild(name));
			TSComboBox format = Cell<TSComboBox>(test, "NUM_FORMAT");
			format.SelectedIndex = format.Items.IndexOfValue("%#x");

			Assert.Equal("%#x", test.Host.Step.Lookup("Limits.High").NumericFormat);
		}

		[Fact]
		public void ALimitThatIsNoLiteralIsStoredAsAnExpression()
		{
			PanelTest test = NumericLimits();
			// Text that is no literal number is kept in LowExpr with UseLowExpr set. Typing a
			// number afterwards clears the flag and stores the value in Low.
			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "Locals.Min";
			Assert.True(test.Host.Step.GetValBoolean("Limits.UseLowExpr", 0));
			Assert.Equal("Locals.Min", test.Host.Step.GetValString("Limits.LowExpr", 0));

			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "2";
			Assert.False(test.Host.Step.GetValBoolean("Limits.UseLowExpr", 0));
			Assert.Equal(2.0, test.Host.Step.GetValNumber("Limits.Low", 0));
		}

		[Fact]
		public void AnUnknownComparisonLiteralIsRefused()
		{
			PanelTest test = NumericLimits();
			TSExprTextBox comparison = Cell<TSExprTextBox>(test, "COMPARISON");
			// The unknown comparison is not written: Comp keeps GELE and the box shows an error.
			// The string test below does the same, keeping IgnoreCase.
			comparison.Text = "\"BETWEEN\"";
			Assert.Equal("GELE", test.Host.Step.GetValString("Comp", 0));
			Assert.Equal("NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT", comparison.ErrorDescription);

			PanelTest strings = new PanelTest("StringValueTest", "StringValueTestLimitsTabInfo");
			strings.Find<TSExprTextBox>("mComparisonTypeExprTextBox").Text = "\"Fuzzy\"";
			Assert.Equal("IgnoreCase", strings.Host.Step.GetValString("Comp", 0));
			Assert.Equal("NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT", strings.Find<TSExprTextBox>("mComparisonTypeExprTextBox").ErrorDescription);
		}

		[Fact]
		public void LimitsThatCouldNeverPassAreReported()
		{
			PanelTest test = NumericLimits();
			Cell<TSExprTextBox>(test, "LOW_LIMIT").Text = "5";
			Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text = "1";
			TextBox description = test.Find<TextBox>("mDescTextBox");
			// The never-pass error sits on the description text box inside a private error
			// provider, so reflection reads the provider from NumLimitUserControl.
			TSErrorProvider errors = (TSErrorProvider)typeof(NumLimitUserControl).GetField("mErrorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.GetValue(test.Find<NumLimitUserControl>("mNumLimitUserControl"));
			Assert.Contains("TEST_WOULD_NEVER_PASS", errors.GetError(description));

			// With low 5 and high 6 the range can pass: the error clears and the description
			// states the range.
			Cell<TSExprTextBox>(test, "HIGH_LIMIT").Text = "6";
			Assert.Equal("", errors.GetError(description));
			Assert.Equal("MEASUREMENT_MUST_BE >= 5 AND <= 6", description.Text);
		}
	}
}

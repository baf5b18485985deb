/*
 * Checks the flow control step panels (Goto, If, ElseIf, While, Do While, For, For Each, Select
 * and Case) by editing their controls through PanelTest and reading back the step's properties. It
 * also tests the ForUtils helpers, which convert between a For step's loop variable and count and
 * its three expressions. Some tests build a StepHost directly, so the step or the sequence can be
 * changed before the panel opens.
 */
using System.Linq;
using System.Windows.Forms;
using Example;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class FlowControlTests
	{
		[Fact]
		public void GotoListsTheSequenceStepsAndTheChosenTargetLands()
		{
			PanelTest test = new PanelTest("Goto", "GotoTabInfo");
			// StepListComboBox wraps an inner ComboBox; the test reads and selects through that
			// inner box.
			ComboBox list = test.Find<StepListComboBox>("mStepListCtrl").Controls.OfType<ComboBox>().First();
			// The list holds the names of the host sequence's steps, in order.
			Assert.Equal(new object[] { "Label", "Goto", "Statement" }, list.Items.Cast<object>().ToArray());

			list.SelectedIndex = 2;
			// The target is stored by step name.
			Assert.Equal("Statement", test.Host.Step.GetValString("CustomTrueActionTarget", 0));
		}

		[Theory]
		[InlineData("If", "NI_Flow_IfTabInfo", "mIfExprEdit")]
		[InlineData("NI_Flow_ElseIf", "NI_Flow_ElseIfTabInfo", "mIfExprEdit")]
		[InlineData("While", "NI_Flow_WhileTabInfo", "mExprEdit")]
		[InlineData("Do While", "NI_Flow_DoWhileTabInfo", "mExprEdit")]
		public void ConditionLandsInTheStep(string stepType, string tabInfo, string box)
		{
			// All four step types store their condition in ConditionExpr; only the name of the
			// text box differs.
			PanelTest test = new PanelTest(stepType, tabInfo);
			test.Find<TSExprTextBox>(box).Text = "Locals.Count < 5";
			Assert.Equal("Locals.Count < 5", test.Host.Step.GetValString("ConditionExpr", 0));
		}

		[Fact]
		public void ForLoopVariableAndCountLandInTheThreeExpressions()
		{
			PanelTest test = new PanelTest("For", "NI_Flow_ForTabInfo");
			test.Find<TSExprTextBox>("mLoopVarExprEdit").Text = "Locals.i";
			test.Find<TSExprTextBox>("mNumLoopsExprEdit").Text = "10";

			// A variable and a count build the three expressions: Locals.i and 10 give Locals.i =
			// 0, Locals.i < 10 and Locals.i += 1.
			Assert.Equal("Locals.i = 0", test.Host.Step.GetValString("InitializationExpr", 0));
			Assert.Equal("Locals.i < 10", test.Host.Step.GetValString("ConditionExpr", 0));
			Assert.Equal("Locals.i += 1", test.Host.Step.GetValString("IncrementExpr", 0));
			// The condition box shows the built condition.
			Assert.Equal("Locals.i < 10", test.Find<TSExprTextBox>("mCondExprEdit").Text);
		}

		[Fact]
		public void ForCustomLoopExpressionsLandInTheStep()
		{
			PanelTest test = new PanelTest("For", "NI_Flow_ForTabInfo");
			TSExprTextBox init = test.Find<TSExprTextBox>("mInitExprEdit");
			// Without a custom loop the expression boxes are read-only.
			Assert.True(init.ReadOnly);

			test.Find<TSRadioButton>("mIsCustomRadioButton").Checked = true;
			Assert.True(test.Host.Step.GetValBoolean("CustomLoop", 0));
			Assert.False(init.ReadOnly);
			// In custom mode the loop variable box is disabled and the expressions are typed
			// directly.
			Assert.False(test.Find<TSExprTextBox>("mLoopVarExprEdit").Enabled);

			init.Text = "Locals.i = 10";
			test.Find<TSExprTextBox>("mCondExprEdit").Text = "Locals.i > 0";
			test.Find<TSExprTextBox>("mIncExprEdit").Text = "Locals.i -= 2";
			Assert.Equal("Locals.i = 10", test.Host.Step.GetValString("InitializationExpr", 0));
			Assert.Equal("Locals.i > 0", test.Host.Step.GetValString("ConditionExpr", 0));
			Assert.Equal("Locals.i -= 2", test.Host.Step.GetValString("IncrementExpr", 0));
		}

		[Fact]
		public void ForEachArrayAndItemExpressionsLand()
		{
			PanelTest test = new PanelTest("For Each", "NI_Flow_ForEachTabInfo");
			// As a user types it, the array expression first names the container Locals, then has an unfinished subscript.
			test.Find<TSExprTextBox>("mArrayExprEdit").Text = "Locals";
			test.Find<TSExprTextBox>("mArrayExprEdit").Text = "Locals.Records[";
			// The last, complete expression is the one the step keeps.
			test.Find<TSExprTextBox>("mArrayExprEdit").Text = "Locals.Records[0].Values";
			test.Find<TSExprTextBox>("mCurElemExprEdit").Text = "Locals.Value";
			test.Find<TSExprTextBox>("mCurOffsetExprEdit").Text = "Locals.Offset";

			Assert.Equal("Locals.Records[0].Values", test.Host.Step.GetValString("ArrayExpr", 0));
			Assert.Equal("Locals.Value", test.Host.Step.GetValString("ArrayElementExpr", 0));
			Assert.Equal("Locals.Offset", test.Host.Step.GetValString("OffsetExpr", 0));
		}

		[Fact]
		public void SelectExpressionAndCaseSensitivityLand()
		{
			PanelTest test = new PanelTest("Select", "NI_Flow_SelectTabInfo");
			test.Find<TSExprTextBox>("mExprEdit").Text = "Locals.Mode";
			test.Find<TSCheckBox>("mCaseSensitiveCheckBox").Checked = true;
			Assert.Equal("Locals.Mode", test.Host.Step.GetValString("ItemExpr", 0));
			Assert.True(test.Host.Step.GetValBoolean("CompareCase", 0));
		}

		[Fact]
		public void CaseValueLands()
		{
			PanelTest test = new PanelTest("Case", "NI_Flow_CaseTabInfo");
			test.Find<TSExprTextBox>("mExprEdit").Text = "\"Fast\"";
			Assert.Equal("\"Fast\"", test.Host.Step.GetValString("ItemExpr", 0));
		}

		// ---- the rules the jobs rest on ----

		[Fact]
		public void GotoLeavesElseIfStepsOutOfItsList()
		{
			StepHost host = new StepHost("Goto");
			// An ElseIf step is inserted at index 2 before the panel opens; the list still shows
			// only the other three steps.
			host.Sequence.InsertStep(host.Engine.NewStep("", "NI_Flow_ElseIf"), 2);
			StepSettingsPanel panel = host.OpenPanel(StepHost.CreateTabInfo("GotoTabInfo"));
			ComboBox list = panel.Controls.Find("mStepListCtrl", true)[0].Controls.OfType<ComboBox>().First();
			Assert.Equal(new object[] { "Label", "Goto", "Statement" }, list.Items.Cast<object>().ToArray());
		}

		[Fact]
		public void ForUtilsBuildsTheThreeExpressionsAndReadsThemBack()
		{
			string init, cond, inc, loopVar, numLoops;
			// The count is used verbatim, so Parameters.N + 1 appears without parentheses in the
			// condition.
			ForUtils.BuildCustomLoopData("Locals.i", "Parameters.N + 1", out init, out cond, out inc);
			Assert.Equal(new[] { "Locals.i = 0", "Locals.i < Parameters.N + 1", "Locals.i += 1" }, new[] { init, cond, inc });

			// Reading back the built pair returns the variable and the count.
			ForUtils.GetNonCustomLoopData(init, cond, out loopVar, out numLoops);
			Assert.Equal("Locals.i", loopVar);
			Assert.Equal("Parameters.N + 1", numLoops);

			// Empty input gives three empty expressions.
			ForUtils.BuildCustomLoopData("", "", out init, out cond, out inc);
			Assert.Equal(new[] { "", "", "" }, new[] { init, cond, inc });
		}

		[Fact]
		public void ForUtilsLeavesACustomLoopUnread()
		{
			string loopVar, numLoops;
			// An initializer other than = 0 makes the loop custom, so neither value is read.
			ForUtils.GetNonCustomLoopData("Locals.i = 1", "Locals.i < 10", out loopVar, out numLoops);
			Assert.Equal("", loopVar);
			Assert.Equal("", numLoops);

			// A condition on another variable keeps the variable from the initializer but gives no
			// count.
			ForUtils.GetNonCustomLoopData("Locals.i = 0", "Locals.j < 10", out loopVar, out numLoops);
			Assert.Equal("Locals.i", loopVar);
			Assert.Equal("", numLoops);
		}

		[Fact]
		public void CaseDefaultDisablesTheValue()
		{
			PanelTest test = new PanelTest("Case", "NI_Flow_CaseTabInfo");
			test.Find<TSCheckBox>("mIsDefaultCheckBox").Checked = true;
			Assert.True(test.Host.Step.GetValBoolean("IsDefault", 0));
			// A default case ignores its value, so the value box is disabled.
			Assert.False(test.Find<TSExprTextBox>("mExprEdit").Enabled);
		}

		[Fact]
		public void ForEachStreamOptionsFollowTheIterationType()
		{
			StepHost host = new StepHost("For Each");
			// IterationType 1 is set before the panel opens, so the panel starts with the stream
			// options.
			host.Step.SetValNumber("IterationType", 0, 1);
			StepSettingsPanel panel = host.OpenPanel(StepHost.CreateTabInfo("NI_Flow_ForEachTabInfo"));
			// The panel is shown in a form because a control reports Visible false while its form
			// is not shown.
			using (Form window = new Form())
			{
				window.Controls.Add(panel);
				window.Show();
				Control streamOptions = panel.Controls.Find("mIterateOverStreamGroupBox", true)[0];
				Assert.True(streamOptions.Visible);

				((TSComboBox)panel.Controls.Find("mIterationTypeCombo", true)[0]).SelectedIndex = 0;
				Assert.Equal(0.0, host.Step.GetValNumber("IterationType", 0));
				Assert.False(streamOptions.Visible);
			}
		}
	}
}

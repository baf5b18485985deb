/*
 * Drives the Label and Statement step panels through their controls and checks what each change
 * writes into the hosted step. Each test builds a fresh PanelTest, sets control values as a user
 * would, then reads the step's properties back, or undoes through the host's edit manager to bring
 * earlier values back.
 */
using System.Globalization;
using System.Threading;
using NationalInstruments.TestStand.SeqEdit.Support;
using Xunit;

namespace Tests
{
	public class LabelStatementTests
	{
		[Fact]
		public void LabelDescriptionAndHideNameLandInTheStep()
		{
			PanelTest test = new PanelTest("Label", "LabelTabInfo");
			test.Find<TSTextBox>("mLabelDescTextBox").Text = "Power up";
			test.Find<TSCheckBox>("mHideNameCheckBox").Checked = true;

			Assert.Equal("Power up", test.Host.Step.GetValString("Description", 0));
			// Checking the hide box clears the step name to an empty string.
			Assert.Equal("", test.Host.Step.Name);
		}

		[Fact]
		public void LabelHideNameUndoBringsBackTheCustomName()
		{
			PanelTest test = new PanelTest("Label", "LabelTabInfo");
			test.Host.Step.Name = "My label";
			test.Find<TSCheckBox>("mHideNameCheckBox").Checked = true;
			test.Find<TSCheckBox>("mHideNameCheckBox").Checked = false;
			// Unchecking does not restore the custom name; it writes this default, so the earlier
			// name can only come back through undo.
			Assert.Equal("LABEL_DEF_STEP_NAME", test.Host.Step.Name);

			// The test relies on the check and the uncheck each being one undoable edit, so two
			// undos reach the name set before them.
			test.Host.EditManager.Undo();
			test.Host.EditManager.Undo();
			Assert.Equal("My label", test.Host.Step.Name);
		}

		[Fact]
		public void LabelHideIconAndStatus()
		{
			PanelTest test = new PanelTest("Label", "LabelTabInfo");
			test.Find<TSCheckBox>("mHideIconCheckBox").Checked = true;
			test.Find<TSCheckBox>("mHideStatusCheckBox").Checked = true;
			Assert.Equal("ni_blank.ico", test.Host.Step.IconName);
			Assert.Equal("\"\"", test.Host.Step.StatusExpression);
			// Only bit 0 of the status expression's flags is tested; hiding the status sets it and
			// showing it again clears it.
			Assert.Equal(1, test.Host.Step.GetFlags("TS.StatusExpr", 0) & 1);

			test.Find<TSCheckBox>("mHideIconCheckBox").Checked = false;
			test.Find<TSCheckBox>("mHideStatusCheckBox").Checked = false;
			Assert.Equal("label.ico", test.Host.Step.IconName);
			Assert.Equal("", test.Host.Step.StatusExpression);
			Assert.Equal(0, test.Host.Step.GetFlags("TS.StatusExpr", 0) & 1);
		}

		[Fact]
		public void StatementExpressionLandsInThePostExpression()
		{
			PanelTest test = new PanelTest("Statement", "StatementTabInfo");
			test.Find<TSExprTextBox>("mExprTextBox").Text = "Locals.Count = Locals.Count + 1";
			Assert.Equal("Locals.Count = Locals.Count + 1", test.Host.Step.PostExpression);
		}

		[Fact]
		public void StatementNoteFollowsTheDecimalSeparator()
		{
			// The current culture is saved here and restored in finally, so later tests, which run
			// one at a time, do not inherit de-DE.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				// With de-DE the decimal separator is a comma, so the panel shows the semicolon
				// note; with en-US it is a point, and the comma note shows.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				PanelTest comma = new PanelTest("Statement", "StatementTabInfo");
				Assert.Equal("STATEMENT_NOTE_SEMICOLON_TEXT", comma.Find<TSLabel>("mStatementNoteLabel").Text);

				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				PanelTest point = new PanelTest("Statement", "StatementTabInfo");
				Assert.Equal("STATEMENT_NOTE_COMMA_TEXT", point.Find<TSLabel>("mStatementNoteLabel").Text);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}

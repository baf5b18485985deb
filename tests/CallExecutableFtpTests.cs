/*
 * Drives the Call Executable panels and the FTP Files panel through PanelTest, sets controls as a
 * user would, and then reads the edited step's properties to check what each control wrote. The
 * helpers find controls by name anywhere under a parent, flatten a control tree, and pick a combo
 * box item by its value rather than its position. Other tests check enable and visibility rules
 * and undo through the host's edit manager. Some need a shown window, for a settings form that
 * stays open or a modal file dialog answered from a timer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class CallExecutableFtpTests
	{
		/// <summary>
		/// Every Call Executable test opens the same step type; only the tab differs.
		/// </summary>
		static PanelTest Open(string tabInfo)
		{
			return new PanelTest("Call Executable", tabInfo);
		}

		/// <summary>
		/// Searches all descendants, not just the direct children, and takes the first match of
		/// type T; First throws when nothing matches, so a wrong name fails the test at the lookup.
		/// </summary>
		static T Find<T>(Control parent, string name) where T : Control
		{
			return parent.Controls.Find(name, true).OfType<T>().First();
		}

		/// <summary>
		/// Depth first: each control comes before its own descendants. It is used to search a
		/// dialog the test did not build, whose control names are unknown.
		/// </summary>
		static IEnumerable<Control> All(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
		}

		/// <summary>
		/// Chooses by item value so the test does not depend on the order or text of the list; the
		/// combo box's own change handling then writes the value into the step.
		/// </summary>
		static void Select(PanelTest test, string comboName, object value)
		{
			TSComboBox combo = Find<TSComboBox>(test.Panel, comboName);
			combo.SelectedIndex = combo.Items.IndexOfValue(value);
		}

		// ---- one test a job ----

		[Fact]
		public void ExecutableArgumentsAndWorkingDirectoryLandInTheStep()
		{
			PanelTest test = Open("CallExecutableTabInfo");
			Find<PathControl>(test.Panel, "mExePathCtrl").RelativePath = @"C:\Tools\run.exe";
			Find<TSExprTextBox>(test.Panel, "mArgExprEdit").Text = "\"-v\"";
			Select(test, "mInitWinStateComboBox", "WINSTATE_HIDDEN");
			Select(test, "mWorkingDirectoryOptionComboBox", CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC);
			Find<PathControl>(test.Panel, "mWorkingDirPathControl").RelativePath = @"C:\Work";

			Step step = test.Host.Step;
			Assert.Equal(@"C:\Tools\run.exe", step.GetValString("Executable", 0));
			Assert.Equal("\"-v\"", step.GetValString("Arguments", 0));
			Assert.Equal("WINSTATE_HIDDEN", step.GetValString("InitialWindowState", 0));
			// WORKING_DIR_SPECIFIC is stored as Source 3.0.
			Assert.Equal(3.0, step.GetValNumber("WorkingDir.Source", 0));
			// The path is stored as a quoted expression literal with the backslash escaped, so
			// C:\Work becomes "C:\\Work", which this C# literal writes with four backslashes.
			Assert.Equal("\"C:\\\\Work\"", step.GetValString("WorkingDir.Expr", 0));
		}

		[Fact]
		public void RemoteSettingsDialogOpensFromItsButtonAndTakesTheHostAndAPasswordExpression()
		{
			PanelTest test = Open("CallExecutableTabInfo");
			// The panel sits in a shown form so the button's click can open the settings form and
			// the controls report Visible.
			using (Form window = new Form())
			{
				window.Controls.Add(test.Panel);
				window.Show();
				Find<TSButton>(test.Panel, "remoteSettingsButton").PerformClick();

				// The settings form is still open after PerformClick returns, so it is looked up
				// among the open forms; Single fails if none or more than one is open.
				StepSettingsForm form = Application.OpenForms.OfType<StepSettingsForm>().Single();
				try
				{
					Assert.True(form.Visible);
					Assert.Same(test.Panel, form.OwningSettingsPanel);
					Find<TSCheckBox>(form, "mRemoteCallCheckBox").Checked = true;
					Find<RemoteHostControl>(form, "mRemoteHost").RemoteHostExprTextBox.Text = "testhost";

					Assert.True(test.Host.Step.GetValBoolean("RemoteSettings.Enabled", 0));
					Assert.Equal("testhost", test.Host.Step.GetValString("RemoteSettings.Host", 0));
					// The plain password box is visible until the password is switched to an
					// expression below.
					Assert.True(Find<TSTextBox>(form, "mPasswordTextBox").Visible);
					Find<TSCheckBox>(form, "mPasswordByExprCheckBox").Checked = true;
					Find<TSExprTextBox>(form, "mPasswordExpr").Text = "Locals.Pw";
					Assert.Equal("Locals.Pw", test.Host.Step.GetValString("RemoteSettings.Password", 0));
					// The settings panel shows that the executable is on the remote system.
					Assert.Equal("ON_REMOTE_SYSTEM", Find<TSTextBox>(test.Panel, "mAbsPathControl").Text);
				}
				finally
				{
					// Closed in finally so a failed assertion does not leave the form open for the
					// tests that follow.
					form.Close();
				}
			}
		}

		[Fact]
		public void InputMethodAndItsStringLandInTheStep()
		{
			PanelTest test = Open("CallExecutableInputTabInfo");
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.String);
			Find<TSTextBox>(test.Panel, "mInputTextBox").Text = "yes\n";

			// String input is stored as type 1.0, and the typed newline is stored escaped as \n
			// inside a quoted literal.
			Assert.Equal(1.0, test.Host.Step.GetValNumber("StdInput.Type", 0));
			Assert.Equal("\"yes\\n\"", test.Host.Step.GetValString("StdInput.Source", 0));
		}

		[Fact]
		public void OutputMethodAndErrorActionLandInTheStep()
		{
			PanelTest test = Open("CallExecutableOutputTabInfo");
			// Destinations and the error action are chosen by their stored numbers, which the
			// asserts below expect back unchanged.
			Select(test, "mOutputDestinationComboBox", 1.0);
			Find<TSExprTextBox>(test.Panel, "mOutputDestinationExpr").Text = "Locals.Out";
			Select(test, "mErrorDestinationComboBox", 1.0);
			Find<TSCheckBox>(test.Panel, "mSetErrorMsgCheckBox").Checked = true;
			Select(test, "mErrorActionComboBox", 2.0);

			Step step = test.Host.Step;
			Assert.Equal(1.0, step.GetValNumber("StdOutput.Dest", 0));
			Assert.Equal("Locals.Out", step.GetValString("StdOutput.Expr", 0));
			Assert.Equal(1.0, step.GetValNumber("StdError.Dest", 0));
			Assert.True(step.GetValBoolean("StdError.SetErrorMsg", 0));
			Assert.Equal(2.0, step.GetValNumber("StdError.Action", 0));
		}

		[Fact]
		public void WaitConditionAndTimeToWaitLandInTheStep()
		{
			PanelTest test = Open("CallExecutableWaitOptionsTabInfo");
			Select(test, "mWaitConditionComboBox", CallExecutableWaitOptionsPanel.WAIT_FOR_SPECIFIED_TIME);
			TSTextBox timeToWait = Find<TSTextBox>(test.Panel, "mTimeToWait");
			// Waiting for a specified time enables the time box.
			Assert.True(timeToWait.Enabled);
			// Typed a key at a time: "2." is committed as 2 and must stay as typed.
			timeToWait.SelectAll();
			// SelectAll makes the first key replace the box's existing text; each SelectedText
			// assignment then inserts one character at the caret, so the text passes through 2 and
			// 2. before it reaches 2.5.
			foreach (char key in "2.5")
				timeToWait.SelectedText = key.ToString();

			Assert.Equal("WAIT_FOR_SPECIFIED_TIME", test.Host.Step.GetValString("WaitCondition", 0));
			Assert.Equal(2.5, test.Host.Step.GetValNumber("TimeToWait", 0));

			// Waiting for nothing disables both the time box and the terminate option.
			Select(test, "mWaitConditionComboBox", CallExecutableWaitOptionsPanel.WAIT_NONE);
			Assert.False(timeToWait.Enabled);
			Assert.False(Find<TSCheckBox>(test.Panel, "mTermExeCheckBox").Enabled);
		}

		// ---- the rules the jobs rest on ----

		[Fact]
		public void ConvertDoubleToInputMethodTruncatesAndRejectsUnknownValues()
		{
			// 2.7 truncates to 2, which is Expression; 4 is RemoteFile; 5 matches no method and
			// falls back to None.
			Assert.Equal(CallExecutableInputOptionsPanel.InputMethod.Expression, CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod(2.7));
			Assert.Equal(CallExecutableInputOptionsPanel.InputMethod.RemoteFile, CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod(4));
			Assert.Equal(CallExecutableInputOptionsPanel.InputMethod.None, CallExecutableInputOptionsPanel.ConvertDoubleToInputMethod(5));
		}

		[Fact]
		public void ConvertDoubleToOutputMethodTruncatesAndRejectsUnknownValues()
		{
			// 2.7 truncates to 2, which is LocalFile; 4 is outside the output methods and gives
			// None.
			Assert.Equal(CallExecutableOutputOptionsPanel.OutputMethod.LocalFile, CallExecutableOutputOptionsPanel.ConvertDoubleToOutputMethod(2.7));
			Assert.Equal(CallExecutableOutputOptionsPanel.OutputMethod.None, CallExecutableOutputOptionsPanel.ConvertDoubleToOutputMethod(4));
		}

		[Fact]
		public void WorkingDirectoryOptionSeedsAndClearsTheExpressionAndUndoes()
		{
			PanelTest test = Open("CallExecutableTabInfo");
			Step step = test.Host.Step;
			Select(test, "mWorkingDirectoryOptionComboBox", CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC);
			// Switching to a specific directory seeds an empty string literal, so the expression
			// is valid at once.
			Assert.Equal("\"\"", step.GetValString("WorkingDir.Expr", 0));

			// Expression mode and a non-literal expression are set so that the switch below has
			// both to clear.
			Find<TSCheckBox>(test.Panel, "mWorkingDirByExprCheckBox").Checked = true;
			Find<TSExprTextBox>(test.Panel, "mWorkingDirectoryExpr").Text = "Locals.Dir";
			// WORKING_DIR_EXE is stored as Source 1.0; it clears IsExpr and sets the expression to
			// an empty string, not to an empty literal.
			Select(test, "mWorkingDirectoryOptionComboBox", CallExecutableSettingsPanel.WORKING_DIR_EXE);
			Assert.Equal(1.0, step.GetValNumber("WorkingDir.Source", 0));
			Assert.False(step.GetValBoolean("WorkingDir.IsExpr", 0));
			Assert.Equal("", step.GetValString("WorkingDir.Expr", 0));

			// A single undo restores all three values, so the option change and its clearing count
			// as one edit.
			test.Host.EditManager.Undo();
			Assert.Equal(3.0, step.GetValNumber("WorkingDir.Source", 0));
			Assert.True(step.GetValBoolean("WorkingDir.IsExpr", 0));
			Assert.Equal("Locals.Dir", step.GetValString("WorkingDir.Expr", 0));
		}

		[Fact]
		public void WorkingDirectoryFromTheSequenceOfAnUnsavedFileIsFlagged()
		{
			PanelTest test = Open("CallExecutableTabInfo");
			Select(test, "mWorkingDirectoryOptionComboBox", CallExecutableSettingsPanel.WORKING_DIR_SEQ);
			// The error provider is a private field, so reflection reads it; the error hangs on
			// the option combo box.
			TSErrorProvider errors = (TSErrorProvider)typeof(CallExecutableSettingsPanel)
				.GetField("mWorkingDirectoryErrorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(test.Panel);
			// With the host's sequence file unsaved, choosing the sequence's directory sets this
			// error text.
			Assert.Equal("INVALID_WORKING_DIR_METHOD_UNSAVED", errors.GetError(Find<TSComboBox>(test.Panel, "mWorkingDirectoryOptionComboBox")));
		}

		[Fact]
		public void WaitingForNothingGreysTheInputAndOutputOptions()
		{
			foreach (string tab in new[] { "CallExecutableInputTabInfo", "CallExecutableOutputTabInfo" })
			{
				PanelTest test = Open(tab);
				// The step is changed outside the panel, so RefreshPanel with
				// PossiblyExposedDataChanged makes the panel reread it before the check.
				test.Host.Step.SetValString("WaitCondition", 0, CallExecutableWaitOptionsPanel.WAIT_NONE);
				test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.PossiblyExposedDataChanged);
				// Each tab greys its own method combo box.
				Assert.False(Find<TSComboBox>(test.Panel, tab.Contains("Input") ? "mInputMethodComboBox" : "mOutputDestinationComboBox").Enabled);
			}
		}

		[Fact]
		public void InputFileLandsInTheStepAndShowsWithItsOwnLabelInsideThePanel()
		{
			// Uses the whole editor window rather than PanelTest to check the input panel as it is
			// laid out inside its tab.
			Example.StepHost host = new Example.StepHost("Call Executable");
			using (Form window = host.CreateWindow())
			{
				window.Show();
				// The test expects the window's first control to be the tab control and its second
				// tab to be the input options.
				TabControl tabs = (TabControl)window.Controls[0];
				tabs.SelectedIndex = 1;
				Control panel = tabs.SelectedTab.Controls[0];
				// Index 3 writes type 3.0, so position and stored value agree for this item.
				Find<TSComboBox>(panel, "mInputMethodComboBox").SelectedIndex = 3;
				Assert.Equal(3.0, host.Step.GetValNumber("StdInput.Type", 0));
				PathControl path = Find<PathControl>(panel, "mInputPathControl");
				path.RelativePath = "in.txt";
				Assert.Equal("\"in.txt\"", host.Step.GetValString("StdInput.Source", 0));
				// Visible is true only once the window is shown; the file label shows and the
				// string label stays hidden.
				Assert.True(path.Visible && Find<TSLabel>(panel, "mInputFilePathLabel").Visible);
				Assert.False(Find<TSLabel>(panel, "mInputStringLabel").Visible);
				// The path control must fit within the panel's client width.
				Assert.True(path.Right <= panel.ClientSize.Width);
			}
		}

		[Fact]
		public void AbsoluteInputPathShowsOnlyForARemoteFile()
		{
			PanelTest test = Open("CallExecutableInputTabInfo");
			TSTextBox absolutePath = Find<TSTextBox>(test.Panel, "mInputPathAbsPathControl");
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.RemoteFile);
			// For a remote file the box shows ON_REMOTE_SYSTEM instead of a local absolute path.
			Assert.Equal("ON_REMOTE_SYSTEM", absolutePath.Text);

			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.LocalFile);
			Assert.Equal("", absolutePath.Text);
			// A local file leaves the box empty, and the absolute path specifier reports the value
			// as not editable.
			Assert.False(new CallExecutableAbsInputPathSpecifier(test.Host.Engine).IsEditable(test.Host.Step));
		}

		[Fact]
		public void InputMethodChangeKeepsAStringLiteralAndClearsOtherInput()
		{
			PanelTest test = Open("CallExecutableInputTabInfo");
			Step step = test.Host.Step;
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.Expression);
			Find<TSExprTextBox>(test.Panel, "mInputStringExpr").Text = "\"abc\"";
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.String);
			// An expression that is a string literal, such as "abc", survives the switch to String
			// input.
			Assert.Equal("\"abc\"", step.GetValString("StdInput.Source", 0));

			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.Expression);
			Find<TSExprTextBox>(test.Panel, "mInputStringExpr").Text = "Locals.In";
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.String);
			// A non-literal such as Locals.In cannot be shown as a string, so it is replaced by an
			// empty literal.
			Assert.Equal("\"\"", step.GetValString("StdInput.Source", 0));

			// Choosing no input clears the input left from another method.
			Find<TSTextBox>(test.Panel, "mInputTextBox").Text = "yes";
			Select(test, "mInputMethodComboBox", (double)CallExecutableInputOptionsPanel.InputMethod.NoInput);
			Assert.Equal("\"\"", step.GetValString("StdInput.Source", 0));
		}

		// ---- FTP Files ----

		static PropertyArrayPropertyPanelManager FtpGrid(PanelTest test)
		{
			// Casts the mFiles control's manager to the array manager, which holds one row per
			// FilesToFTP element.
			return (PropertyArrayPropertyPanelManager)Find<PropertyPanelControl>(test.Panel, "mFiles").Manager;
		}

		static TSTextBox LocalPath(PanelTest test, int row)
		{
			// The local path cell holds a text box next to a browse button; Single picks the text
			// box.
			return FtpGrid(test).GetCellControl(row, FTPUtil.ID_LOCAL_PATH).Controls.OfType<TSTextBox>().Single();
		}

		static void Click(PanelTest test, string button)
		{
			// The edit buttons are found by name and clicked; they act on the grid's selected
			// rows.
			Find<PropertyPanelControlEditButton>(test.Panel, button).PerformClick();
		}

		[Fact]
		public void FtpFilesRowsAndServerLandInTheStep()
		{
			PanelTest test = new PanelTest("FTP Files", "NI_FTPFilesTabInfo");
			// The host is typed with quotes because the field holds an expression.
			Find<RemoteHostControl>(test.Panel, "mRemoteHostControl").RemoteHostExprTextBox.Text = "\"ftp.example\"";
			Click(test, "mAddButton");
			Click(test, "mAddButton");
			TSComboBox direction = (TSComboBox)FtpGrid(test).GetCellControl(1, FTPUtil.ID_DIRECTION);
			// The direction combo box holds booleans; false is stored in Download.
			direction.SelectedIndex = direction.Items.IndexOfValue(false);
			LocalPath(test, 1).Text = @"C:\data\b.txt";
			FtpGrid(test).GetCellControl(1, FTPUtil.ID_REMOTE_PATH).Text = "/in/b.txt";
			LocalPath(test, 0).Text = "a.txt";
			// Two rows are added, row 1 gets download false and both paths, and row 0 gets a local
			// path; selecting and removing row 0 leaves the old row 1 as element 0, which the
			// asserts check.
			Find<PropertyPanelControlWithAssociatedDeleteButton>(test.Panel, "mFiles").SelectSingleRow(0);
			Click(test, "mRemoveButton");

			PropertyObject step = test.Host.Step;
			Assert.Equal("\"ftp.example\"", step.GetValString("RemoteHost", 0));
			Assert.Equal(1, step.GetPropertyObject("FilesToFTP", 0).GetNumElements());
			Assert.False(step.GetValBoolean("FilesToFTP[0].Download", 0));
			Assert.Equal(@"C:\data\b.txt", step.GetValString("FilesToFTP[0].LocalPath", 0));
			Assert.Equal("/in/b.txt", step.GetValString("FilesToFTP[0].RemotePath", 0));
		}

		[Fact]
		public void FtpLocalPathBrowseButtonTakesAFileFromTheHostsDialog()
		{
			PanelTest test = new PanelTest("FTP Files", "NI_FTPFilesTabInfo");
			Click(test, "mAddButton");
			// The browse button is the cell's PropertyPanelCellButton, beside the local path text
			// box.
			Button browse = FtpGrid(test).GetCellControl(0, FTPUtil.ID_LOCAL_PATH).Controls.OfType<PropertyPanelCellButton>().Single();
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ftp-local.txt");
			// The click shows a modal open-file dialog and blocks, so the answer runs from
			// ModalDialog's timer inside that dialog's message loop.
			ModalDialog.Answer(browse.PerformClick, delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Forms that are not modal, such as the test's own windows, are skipped.
					if (!form.Modal)
						continue;
					// The editable file name box is taken to be the first drop-down style combo
					// box; the mnemonic & is stripped before matching the Open button.
					All(form).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					All(form).OfType<Button>().First(button => button.Text.Replace("&", "") == "Open").PerformClick();
					return true;
				}
				// No modal form yet: returning false lets the timer try again on its next tick.
				return false;
			});

			Assert.Equal(file, test.Host.Step.GetValString("FilesToFTP[0].LocalPath", 0));
		}

		[Fact]
		public void FtpCopyAndRemoveNeedASelectedRowAndCopyAppendsIt()
		{
			PanelTest test = new PanelTest("FTP Files", "NI_FTPFilesTabInfo");
			Click(test, "mAddButton");
			FtpGrid(test).GetCellControl(0, FTPUtil.ID_REMOTE_PATH).Text = "/out/a.txt";
			Find<PropertyPanelControlWithAssociatedDeleteButton>(test.Panel, "mFiles").SelectedRows.Clear();
			// The selection is cleared directly, so RefreshAppearance is called to re-evaluate the
			// buttons' enabled state.
			test.Panel.RefreshAppearance();
			Assert.False(Find<PropertyPanelControlEditButton>(test.Panel, "mCopyPasteButton").Enabled);
			Assert.False(Find<PropertyPanelControlEditButton>(test.Panel, "mRemoveButton").Enabled);

			Find<PropertyPanelControlWithAssociatedDeleteButton>(test.Panel, "mFiles").SelectSingleRow(0);
			Assert.True(Find<PropertyPanelControlEditButton>(test.Panel, "mCopyPasteButton").Enabled);
			Click(test, "mCopyPasteButton");

			Assert.Equal(2, test.Host.Step.GetPropertyObject("FilesToFTP", 0).GetNumElements());
			// Copy appends the selected row as a new last element, index 1 here, with the same
			// remote path.
			Assert.Equal("/out/a.txt", test.Host.Step.GetValString("FilesToFTP[1].RemotePath", 0));
			// A single undo removes the appended copy.
			test.Host.EditManager.Undo();
			Assert.Equal(1, test.Host.Step.GetPropertyObject("FilesToFTP", 0).GetNumElements());
		}
	}
}

/*
 * Checks that panels hosting a step editor pass the host's calls through to it. The editor is
 * given the panel and the step, follows the read-only state after a refresh, and takes part in
 * goto-location where the panel registers it. A Configurable Step test also reads tab text, help
 * data and goto results from the step's AutoPropsSettings. ModalDialog answers a modal dialog from
 * a timer for tests that open one.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using Xunit;

namespace Tests
{
	public class HostedEditorTests
	{
		/// <summary>
		/// The panel hands the hosted editor itself and the step, the refresh calls and the
		/// read-only state, and the goto-location call where its code forwards it.
		/// </summary>
		[Theory]
		[InlineData("CSV File Input Record Stream", "NewCsvFileInputRecordStreamTabInfo", "mNewCsvFileInputRecordStreamUserControl", true)]
		[InlineData("CSV File Output Record Stream", "NewCsvFileOutputRecordStreamTabInfo", "mNewCsvFileOutputRecordStreamUserControl", true)]
		[InlineData("Write Record", "WriteRecordTabInfo", "mWriteRecordUserControl", true)]
		[InlineData("Stream Loop", "StreamLoopTabInfo", "mStreamLoopUserControl", true)]
		[InlineData("Sweep Loop", "SweepLoopParametersTabInfo", "mSweepLoopParametersUserControl", true)]
		[InlineData("Sweep Loop", "SweepLoopInputTabInfo", "mSweepLoopInputUserControl", true)]
		[InlineData("Sweep Loop", "SweepLoopOutputTabInfo", "mSweepLoopOutputUserControl", true)]
		[InlineData("Parametric Sweep", "ParametricSweepParametersTabInfo", "mSweepLoopParametersUserControl", true)]
		[InlineData("Parametric Sweep", "ParametricSweepLoopOptionsTabInfo", "mParametricSweepLoopOptionsUserControl", true)]
		[InlineData("Configurable Step", "ConfigurableStepTabInfo", "mConfigurableStepSettingsControl", true)]
		[InlineData("Run GVI Asynchronously", "NI_LVNXG_RunGVIAsynchronouslyTabInfo", "mNI_LVNXG_RunGVIAsynchronouslyControl", true)]
		[InlineData("Additional Results", "AdditionalResultsTabInfo", "mAdditionalResultsUserControl", false)]
		public void PanelForwardsTheHostsCallsToItsEditor(string stepType, string tabInfo, string editorName, bool registersGoto)
		{
			AssertPanelForwardsToEditor(new PanelTest(stepType, tabInfo), editorName, registersGoto);
		}

		internal static void AssertPanelForwardsToEditor(PanelTest test, string editorName, bool registersGoto)
		{
			HostedStepEditor editor = test.Find<HostedStepEditor>(editorName);
			// The label text should start with the editor's type name and the step's name, which
			// shows the editor was handed the step.
			Assert.StartsWith(editor.GetType().Name + ": " + test.Host.Step.Name, test.Find<System.Windows.Forms.Label>("mStepNameLabel").Text);
			Assert.True(editor.Enabled);
			// Every panel but Additional Results lists its editor among the goto-location
			// controls.
			Assert.Equal(registersGoto, test.Panel.GotoLocationControls.Contains(editor));
			// Goto reaches the control at the location the panel gives, or nothing where it gives none.
			System.Windows.Forms.Label label = test.Find<System.Windows.Forms.Label>("mStepNameLabel");
			// A one-item stack holding the label asks the panel where that label is.
			object location = test.Panel.GetChildLocation(new Stack(new object[] { label }));
			int start = 0, length = 0;
			Assert.Same(location == null ? null : label, test.Panel.GotoChildControl(location, ref start, ref length));

			// Read-only is set first, and the ValueCommitted refresh that follows must disable the
			// editor.
			test.Host.EditManager.ReadOnly = true;
			test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.ValueCommitted);
			Assert.False(editor.Enabled);
		}

		[Fact]
		public void ConfigurableStepTabTextHelpAndGotoComeFromItsEditorAndStep()
		{
			PanelTest test = new PanelTest("Configurable Step", "ConfigurableStepTabInfo");
			test.Host.Step.SetValString("AutoPropsSettings.TabText", 0, "Scope");
			test.Host.Step.SetValString("AutoPropsSettings.HelpFilePath", 0, "scope.chm");
			test.Host.Step.SetValNumber("AutoPropsSettings.HelpID", 0, 42);
			// A fresh tab info is given the step, so its TextExpr reads the step's tab text.
			StepTypeEditPanelTabInfoEx tabInfo = (StepTypeEditPanelTabInfoEx)Example.StepHost.CreateTabInfo("ConfigurableStepTabInfo");
			tabInfo.Step = test.Host.Step;
			Assert.Equal("Scope", tabInfo.TextExpr);
			Assert.Equal("scope.chm", ((IHelpSupport)test.Panel).HelpFilePath);
			Assert.Equal(42, ((IHelpSupport)test.Panel).HelpID);

			System.Windows.Forms.Label label = test.Find<System.Windows.Forms.Label>("mStepNameLabel");
			object location = test.Panel.GetChildLocation(new Stack(new object[] { label }));
			// Start and length begin at -1, which shows that the call writes length, here the
			// label's whole text length.
			int start = -1, length = -1;
			Assert.Same(label, test.Panel.GotoChildControl(location, ref start, ref length));
			Assert.Equal(label.Text.Length, length);

			// Without AutoPropsSettings the tab text is null, not empty.
			test.Host.Step.RemoveChild(test.Host.Step.GetPropertyObject("AutoPropsSettings", 0));
			Assert.Null(tabInfo.TextExpr);
		}
	}

	/// <summary>
	/// Runs code that shows a modal dialog and answers the dialog from a timer. A dialog that is
	/// late or absent fails the test after five seconds: the modal dialogs then open are closed
	/// rather than left to hang the run.
	/// </summary>
	internal static class ModalDialog
	{
		public static void Answer(Action show, Func<bool> answer)
		{
			// The deadline is fixed before show runs, so the five seconds include the time taken
			// to open the dialog.
			DateTime giveUp = DateTime.Now.AddSeconds(5);
			bool answered = false;
			// A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
			// loop that show runs.
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					if (answer())
					{
						timer.Stop();
						answered = true;
					}
					else if (DateTime.Now > giveUp)
					{
						timer.Stop();
						// ToList copies the modal forms first, because closing a form changes
						// Application.OpenForms while it is enumerated.
						foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
							form.Close();
					}
				};
				timer.Start();
				// show returns once the dialog closes, answered or not; the timer is disposed
				// afterwards.
				show();
			}
			// A time-out closes the forms and leaves answered false, so the test fails here
			// instead of hanging.
			Assert.True(answered, "The dialog was not answered within five seconds.");
		}
	}
}

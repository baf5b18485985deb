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
		/// The panel hands the hosted editor itself and the step, the refresh calls with their
		/// reason and the read-only state, and the appearance and goto-location calls where its
		/// code forwards them.
		/// </summary>
		[Theory]
		[InlineData("CSV File Input Record Stream", "NewCsvFileInputRecordStreamTabInfo", "mNewCsvFileInputRecordStreamUserControl", true, true)]
		[InlineData("CSV File Output Record Stream", "NewCsvFileOutputRecordStreamTabInfo", "mNewCsvFileOutputRecordStreamUserControl", true, true)]
		[InlineData("Write Record", "WriteRecordTabInfo", "mWriteRecordUserControl", false, true)]
		[InlineData("Stream Loop", "StreamLoopTabInfo", "mStreamLoopUserControl", true, true)]
		[InlineData("Sweep Loop", "SweepLoopParametersTabInfo", "mSweepLoopParametersUserControl", true, true)]
		[InlineData("Sweep Loop", "SweepLoopInputTabInfo", "mSweepLoopInputUserControl", true, true)]
		[InlineData("Sweep Loop", "SweepLoopOutputTabInfo", "mSweepLoopOutputUserControl", true, true)]
		[InlineData("Parametric Sweep", "ParametricSweepParametersTabInfo", "mSweepLoopParametersUserControl", true, true)]
		[InlineData("Parametric Sweep", "ParametricSweepLoopOptionsTabInfo", "mParametricSweepLoopOptionsUserControl", true, true)]
		[InlineData("Configurable Step", "ConfigurableStepTabInfo", "mConfigurableStepSettingsControl", false, true)]
		[InlineData("Run GVI Asynchronously", "NI_LVNXG_RunGVIAsynchronouslyTabInfo", "mNI_LVNXG_RunGVIAsynchronouslyControl", false, true)]
		[InlineData("Additional Results", "AdditionalResultsTabInfo", "mAdditionalResultsUserControl", true, false)]
		public void PanelForwardsTheHostsCallsToItsEditor(string stepType, string tabInfo, string editorName, bool forwardsAppearance, bool registersGoto)
		{
			AssertPanelForwardsToEditor(new PanelTest(stepType, tabInfo), editorName, forwardsAppearance, registersGoto);
		}

		internal static void AssertPanelForwardsToEditor(PanelTest test, string editorName, bool forwardsAppearance, bool registersGoto)
		{
			HostedStepEditor editor = test.Find<HostedStepEditor>(editorName);
			Assert.Same(test.Panel, editor.Host);
			Assert.Equal(StepSettingsPanel.RefreshReasons.Initial, editor.LastRefreshReason);
			Assert.StartsWith(editor.GetType().Name + ": " + test.Host.Step.Name, test.Find<System.Windows.Forms.Label>("mStepNameLabel").Text);
			Assert.True(editor.Enabled);
			Assert.Equal(registersGoto, test.Panel.GotoLocationControls.Contains(editor));

			test.Host.EditManager.ReadOnly = true;
			test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.ValueCommitted);
			Assert.Equal(StepSettingsPanel.RefreshReasons.ValueCommitted, editor.LastRefreshReason);
			Assert.False(editor.Enabled);
			Assert.Equal(forwardsAppearance ? 2 : 0, editor.AppearanceRefreshCount);
		}

		[Fact]
		public void ConfigurableStepTabTextHelpAndGotoComeFromItsEditorAndStep()
		{
			PanelTest test = new PanelTest("Configurable Step", "ConfigurableStepTabInfo");
			test.Host.Step.SetValString("AutoPropsSettings.TabText", 0, "Scope");
			test.Host.Step.SetValString("AutoPropsSettings.HelpFilePath", 0, "scope.chm");
			test.Host.Step.SetValNumber("AutoPropsSettings.HelpID", 0, 42);
			StepTypeEditPanelTabInfoEx tabInfo = (StepTypeEditPanelTabInfoEx)Example.StepHost.CreateTabInfo("ConfigurableStepTabInfo");
			tabInfo.Step = test.Host.Step;
			Assert.Equal("Scope", tabInfo.TextExpr);
			Assert.Equal("scope.chm", ((IHelpSupport)test.Panel).HelpFilePath);
			Assert.Equal(42, ((IHelpSupport)test.Panel).HelpID);

			System.Windows.Forms.Label label = test.Find<System.Windows.Forms.Label>("mStepNameLabel");
			object location = test.Panel.GetChildLocation(new Stack(new object[] { label }));
			int start = -1, length = -1;
			Assert.Same(label, test.Panel.GotoChildControl(location, ref start, ref length));
			Assert.Equal(label.Text.Length, length);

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
			DateTime giveUp = DateTime.Now.AddSeconds(5);
			bool answered = false;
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
						foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
							form.Close();
					}
				};
				timer.Start();
				show();
			}
			Assert.True(answered, "The dialog was not answered within five seconds.");
		}
	}
}

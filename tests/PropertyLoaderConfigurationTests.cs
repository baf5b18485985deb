/*
 * Checks the Property Loader and IO configuration step panels, each of which hosts a separate
 * editor control. The theory hands each panel to HostedEditorTests.AssertPanelForwardsToEditor.
 * The Edit substep tests run the substep inside ModalDialog.Answer, where EditAndPress records
 * what the dialog shows into a ShownDialog, makes one post expression edit through the dialog's
 * panel and presses OK or Cancel; the test then checks the change count and the step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.TestStand.IOConfigurationUI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class PropertyLoaderConfigurationTests
	{
		[Theory]
		[InlineData("Property Loader", "PropertyLoaderStepTabInfo", "mPropertyLoaderConfigurationControl", true)]
		[InlineData("Property Loader", "PropertyLoaderOptionsStepTabInfo", "mPropertyLoaderAdvancedConfigurationControl", false)]
		[InlineData("Apply Configuration", "ApplyConfigurationStepTabInfo", "mCreateSessionStepSettingsPane", true)]
		[InlineData("Create Session", "CreateSessionStepTabInfo", "mCreateSessionStepSettingsPane", true)]
		[InlineData("Close Session", "CloseSessionStepTabInfo", "mCloseSessionStepSettingsPane", true)]
		public void PanelForwardsTheHostsCallsToItsEditor(string stepType, string tabInfo, string editorName, bool registersGoto)
		{
			HostedEditorTests.AssertPanelForwardsToEditor(new PanelTest(stepType, tabInfo), editorName, registersGoto);
		}

		[Theory]
		[InlineData("Apply Configuration", "ApplyConfigurationStepTabInfo", Mode.Apply)]
		[InlineData("Create Session", "CreateSessionStepTabInfo", Mode.Create)]
		public void SessionTabIsNotMarkedAsRunningInTheOperatorInterface(string stepType, string tabInfo, Mode mode)
		{
			PanelTest test = new PanelTest(stepType, tabInfo);
			// On the normal tab, the editor's label ends with the step name and the mode alone,
			// without the IsRunningInOI marker that the Edit substep dialog adds.
			Assert.EndsWith(": " + test.Host.Step.Name + " (" + mode + ")", test.Find<Label>("mStepNameLabel").Text);
		}

		/// <summary>What the Edit substep's dialog showed.</summary>
		class ShownDialog
		{
			public string Title;
			public StepSettingsPanel Panel;
			public HostedStepEditor Editor;
			public string EditorText;
			public bool EditorEnabled;
		}

		/// <summary>Runs an Edit substep; when its dialog shows, makes one edit through its panel and presses a button.</summary>
		static ShownDialog EditAndPress(string buttonName, Action edit)
		{
			ShownDialog shown = new ShownDialog();
			ModalDialog.Answer(edit, delegate
			{
				// The responder returns false while no such dialog is open and visible, so nothing
				// is recorded or pressed early.
				SimpleStepSettingsPanelDialog dialog = Application.OpenForms.OfType<SimpleStepSettingsPanelDialog>().FirstOrDefault();
				if (dialog == null || !dialog.Visible)
					return false;
				shown.Title = dialog.Text;
				shown.Panel = dialog.Controls.OfType<StepSettingsPanel>().Single();
				// The hosted editor is taken as the panel's first child control; the cast throws
				// if another control comes first.
				shown.Editor = (HostedStepEditor)shown.Panel.Controls[0];
				shown.EditorText = shown.Editor.Controls["mStepNameLabel"].Text;
				shown.EditorEnabled = shown.Editor.Enabled;
				StepCollection steps = shown.Panel.SelectedSteps;
				// The edit goes through the edit manager on the panel's selected steps, so OK or
				// Cancel decides whether it reaches the host's step.
				steps.EditManager.SetValue(steps, StepCollection.PostExpressionSpecifier, "Locals.Done = True");
				((Button)dialog.Controls.Find(buttonName, true)[0]).PerformClick();
				return true;
			});
			return shown;
		}

		[Fact]
		public void CreateSessionEditSubstepShowsThePanelInOperatorInterfaceModeAndOkReturnsTheChanges()
		{
			PanelTest test = new PanelTest("Create Session", "CreateSessionStepTabInfo");
			object changeCount = null;
			// The edit substep returns the change count; pressing OK after one edit gives 1.
			ShownDialog dialog = EditAndPress("mOKButton", () => changeCount = test.Host.RunSubstep("edit"));
			Assert.Equal(1, changeCount);

			Assert.IsType<NI_CreateSession>(dialog.Panel);
			Assert.Equal("CONFIGURE_CREATE_SESSION", dialog.Title);
			Assert.EndsWith(" (Create, IsRunningInOI)", dialog.EditorText);
			Assert.Equal("Locals.Done = True", test.Host.Step.PostExpression);
		}

		[Fact]
		public void ApplyConfigurationEditSubstepCancelLeavesTheCountAndTheStep()
		{
			PanelTest test = new PanelTest("Apply Configuration", "ApplyConfigurationStepTabInfo");
			int changeCount = 5;
			// The static EditStep is called directly so that the change count can start at 5 and
			// be seen unchanged after Cancel.
			ShownDialog dialog = EditAndPress("mCancelButton", () => NI_ApplyConfiguration.ApplyConfigurationStepSettingsPanel_EditStep(test.Host.Context, ref changeCount));

			Assert.Equal(5, changeCount);
			Assert.Equal("", test.Host.Step.PostExpression);
			Assert.EndsWith(" (Apply, IsRunningInOI)", dialog.EditorText);
		}

		[Fact]
		public void CloseSessionEditSubstepOfAReadOnlyStepChangesNothing()
		{
			PanelTest test = new PanelTest("Close Session", "CloseSessionStepTabInfo");
			// A read-only step shows a disabled editor, and even OK then returns 0 changes and
			// leaves the post expression empty.
			test.Host.Step.EditAsReadOnly = true;
			object changeCount = null;
			ShownDialog dialog = EditAndPress("mOKButton", () => changeCount = test.Host.RunSubstep("edit"));
			Assert.Equal(0, changeCount);

			Assert.IsType<CloseSessionStepSettingsPane>(dialog.Editor);
			Assert.False(dialog.EditorEnabled);
			Assert.Equal("", test.Host.Step.PostExpression);
		}
	}
}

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
		[InlineData("Property Loader", "PropertyLoaderStepTabInfo", "mPropertyLoaderConfigurationControl", true, true)]
		[InlineData("Property Loader", "PropertyLoaderOptionsStepTabInfo", "mPropertyLoaderAdvancedConfigurationControl", true, false)]
		[InlineData("Apply Configuration", "ApplyConfigurationStepTabInfo", "mCreateSessionStepSettingsPane", true, true)]
		[InlineData("Create Session", "CreateSessionStepTabInfo", "mCreateSessionStepSettingsPane", true, true)]
		[InlineData("Close Session", "CloseSessionStepTabInfo", "mCloseSessionStepSettingsPane", true, true)]
		public void PanelForwardsTheHostsCallsToItsEditor(string stepType, string tabInfo, string editorName, bool forwardsAppearance, bool registersGoto)
		{
			HostedEditorTests.AssertPanelForwardsToEditor(new PanelTest(stepType, tabInfo), editorName, forwardsAppearance, registersGoto);
		}

		[Theory]
		[InlineData("Apply Configuration", "ApplyConfigurationStepTabInfo", Mode.Apply)]
		[InlineData("Create Session", "CreateSessionStepTabInfo", Mode.Create)]
		public void SessionTabIsNotMarkedAsRunningInTheOperatorInterface(string stepType, string tabInfo, Mode mode)
		{
			CreateSessionStepSettingsPane pane = new PanelTest(stepType, tabInfo).Find<CreateSessionStepSettingsPane>("mCreateSessionStepSettingsPane");
			Assert.Equal(mode, pane.Mode);
			Assert.False(pane.IsRunningInOI);
		}

		/// <summary>What the Edit substep's dialog showed.</summary>
		class ShownDialog
		{
			public string Title;
			public StepSettingsPanel Panel;
			public HostedStepEditor Editor;
			public bool EditorEnabled;
		}

		/// <summary>Runs an Edit substep; when its dialog shows, makes one edit through its panel and presses a button.</summary>
		static ShownDialog EditAndPress(string buttonName, Action edit)
		{
			ShownDialog shown = new ShownDialog();
			ModalDialog.Answer(edit, delegate
			{
				SimpleStepSettingsPanelDialog dialog = Application.OpenForms.OfType<SimpleStepSettingsPanelDialog>().FirstOrDefault();
				if (dialog == null || !dialog.Visible)
					return false;
				shown.Title = dialog.Text;
				shown.Panel = dialog.Panel;
				shown.Editor = (HostedStepEditor)dialog.Panel.Controls[0];
				shown.EditorEnabled = shown.Editor.Enabled;
				StepCollection steps = dialog.Panel.SelectedSteps;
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
			ShownDialog dialog = EditAndPress("mOKButton", () => changeCount = test.Host.RunSubstep("edit"));
			Assert.Equal(1, changeCount);

			CreateSessionStepSettingsPane pane = (CreateSessionStepSettingsPane)dialog.Editor;
			Assert.IsType<NI_CreateSession>(dialog.Panel);
			Assert.Equal("CONFIGURE_CREATE_SESSION", dialog.Title);
			Assert.Equal(Mode.Create, pane.Mode);
			Assert.True(pane.IsRunningInOI);
			Assert.Equal(DialogResult.OK, pane.DialogActionResult);
			Assert.Equal("Locals.Done = True", test.Host.Step.PostExpression);
		}

		[Fact]
		public void ApplyConfigurationEditSubstepCancelLeavesTheCountAndTheStep()
		{
			PanelTest test = new PanelTest("Apply Configuration", "ApplyConfigurationStepTabInfo");
			int changeCount = 5;
			ShownDialog dialog = EditAndPress("mCancelButton", () => NI_ApplyConfiguration.ApplyConfigurationStepSettingsPanel_EditStep(test.Host.Context, ref changeCount));

			Assert.Equal(5, changeCount);
			Assert.Equal("", test.Host.Step.PostExpression);
			CreateSessionStepSettingsPane pane = (CreateSessionStepSettingsPane)dialog.Editor;
			Assert.Equal(Mode.Apply, pane.Mode);
			Assert.True(pane.IsRunningInOI);
			Assert.Null(pane.DialogActionResult);
		}

		[Fact]
		public void CloseSessionEditSubstepOfAReadOnlyStepChangesNothing()
		{
			PanelTest test = new PanelTest("Close Session", "CloseSessionStepTabInfo");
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

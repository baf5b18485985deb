// Stand-in for the host's whole step editors that a settings panel only hosts and forwards the
// host's calls to (record streams, loops, sweeps, configurable step, additional results): plain
// UserControls with the members the panels call. Each keeps the panel it was initialized with,
// shows the step's name, follows the edit manager's read-only state on refresh, and registers
// itself with the panel when asked to register for goto location.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>What the hosted editors share: the host panel and the calls it forwards.</summary>
	public partial class HostedStepEditor : UserControl
	{
		readonly Label mStepNameLabel = new Label { AutoSize = true, Name = "mStepNameLabel" };

		public HostedStepEditor()
		{
			Controls.Add(mStepNameLabel);
		}

		/// <summary>The panel that hosts the editor, as given to Initialize.</summary>
		protected StepSettingsPanel Host { get; private set; }

		public void Initialize(StepSettingsPanel host)
		{
			Host = host;
		}

		/// <summary>Shows the selected step and takes the edit manager's read-only state.</summary>
		public void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			mStepNameLabel.Text = GetType().Name + ": " + Host.SelectedSteps[0].Name + StateText;
			Enabled = !Host.SelectedSteps.EditManager.ReadOnly;
		}

		/// <summary>What an editor adds to the step's name in its label.</summary>
		protected string StateText { get; set; }

		public void RefreshAppearance()
		{
		}

		/// <summary>The location of a property in the editor: the stand-in finds none.</summary>
		public LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			return null;
		}

		public void RegisterForGotoLocation()
		{
			Host.GotoLocationControls.Add(this);
		}

		/// <summary>The location of the first of the given controls that lies in this editor.</summary>
		public object GetChildLocation(Stack childControls)
		{
			foreach (object child in childControls)
			{
				Control control = child as Control;
				if (control != null && control != this && Contains(control))
					return control.Name;
			}
			return null;
		}

		/// <summary>Selects the control that a location of GetChildLocation names; nothing for no location.</summary>
		public Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			string name = childLocation as string;
			Control[] found = string.IsNullOrEmpty(name) ? new Control[0] : Controls.Find(name, true);
			if (found.Length == 0)
				return null;
			found[0].Select();
			selectionStart = 0;
			selectionLength = found[0].Text.Length;
			return found[0];
		}
	}

	public partial class NewCsvFileInputRecordStreamUserControl : HostedStepEditor { }
	public partial class NewCsvFileOutputRecordStreamUserControl : HostedStepEditor { }
	public partial class WriteRecordUserControl : HostedStepEditor { }
	public partial class StreamLoopUserControl : HostedStepEditor { }
	public partial class SweepLoopParametersUserControl : HostedStepEditor { }
	public partial class SweepLoopInputUserControl : HostedStepEditor { }
	public partial class SweepLoopOutputUserControl : HostedStepEditor { }
	public partial class ParametricSweepParametersUserControl : HostedStepEditor { }
	public partial class ParametricSweepLoopOptionsUserControl : HostedStepEditor { }
	public partial class AdditionalResultsUserControl : HostedStepEditor { }

	/// <summary>The configurable step's editor: its help comes from the step's auto-props settings.</summary>
	public partial class ConfigurableStepUserControl : HostedStepEditor
	{
		public string GetHelpFilePath()
		{
			return AutoPropsUtilities.GetAutoPropsStepSettings(Host.SelectedSteps[0]).GetValString("HelpFilePath", 0);
		}

		public int GetHelpFileId()
		{
			return (int)AutoPropsUtilities.GetAutoPropsStepSettings(Host.SelectedSteps[0]).GetValNumber("HelpID", 0);
		}
	}

	/// <summary>The auto-props settings of a configurable step: its AutoPropsSettings container.</summary>
	public static partial class AutoPropsUtilities
	{
		public static PropertyObject GetAutoPropsStepSettings(Step step)
		{
			return step != null && step.Exists("AutoPropsSettings", 0) ? step.GetPropertyObject("AutoPropsSettings", 0) : null;
		}
	}
}

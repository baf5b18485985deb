// Stand-in for the host's property loader and I/O configuration editors that the property loader
// and configuration session panels only host and forward the host's calls to: plain
// UserControls with the members the panels call (see HostedEditors.cs for what they share).
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.PropertyLoaderUI
{
	public partial class ObriFenConfigurationControl : HostedStepEditor { }

	public partial class ObriFenAdvancedConfigurationControl : HostedStepEditor
	{
		/// <summary>The help topic of the advanced configuration.</summary>
		public int HelpID { get; set; }
	}
}

namespace NationalInstruments.TestStand.IOConfigurationUI
{
	/// <summary>What a session pane edits: the Create Session or the Apply Configuration step.</summary>
	public enum Mode
	{
		Create, Apply,
	}

	public partial class CreateSessionStepSettingsPane : HostedStepEditor
	{
		public Mode Mode { get; private set; }
		/// <summary>True when the pane is shown by the step's Edit substep in an operator interface.</summary>
		public bool IsRunningInOI { get; private set; }
		/// <summary>The result of the dialog that showed the pane, once its dialog action ran.</summary>
		public DialogResult? DialogActionResult { get; private set; }

		public void Initialize(StepSettingsPanel host, Mode mode, bool isRunningInOI)
		{
			Initialize(host);
			Mode = mode;
			IsRunningInOI = isRunningInOI;
		}

		protected override string StateText
		{
			get { return " (" + Mode + (IsRunningInOI ? ", IsRunningInOI" : "") + ")"; }
		}

		public LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			return null;
		}

		public void ApplyEditSubStepDialogAction(DialogResult result)
		{
			DialogActionResult = result;
		}
	}

	public partial class CloseSessionStepSettingsPane : HostedStepEditor { }
}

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
		/// <summary>The label shows the mode and whether the Edit substep shows the pane in an operator interface.</summary>
		public void Initialize(StepSettingsPanel host, Mode mode, bool isRunningInOI)
		{
			Initialize(host);
			StateText = " (" + mode + (isRunningInOI ? ", IsRunningInOI" : "") + ")";
		}

		public void ApplyEditSubStepDialogAction(DialogResult result)
		{
		}
	}

	public partial class CloseSessionStepSettingsPane : HostedStepEditor { }
}

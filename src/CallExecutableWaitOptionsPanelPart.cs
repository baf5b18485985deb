namespace NationalInstruments.TestStand.StepTypeControls
{
	// Part of the call executable wait options panel, so that the wait options tab in PelteTo.cs
	// compiles before CallExecutableWaitOptionsPanel.cs comes into the build. Drop this file when
	// that file is built.
	public partial class CallExecutableWaitOptionsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel
	{
	}
}

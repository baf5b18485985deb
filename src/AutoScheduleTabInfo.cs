using System;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// The attribute sits above the summary, so the summary is not attached to the class as
	/// documentation.
	/// </summary>
	[CLSCompliant(false)]
  /// <summary>
  /// Defines the content of the tab for editing AutoSchedule step settings.
  /// </summary>
  internal class AutoScheduleTabInfo : StepTypeEditPanelTabInfo
  {
    /// <summary>
    /// Creates an instance of the settings panel to display on the tab.
    /// </summary>
    public override StepSettingsPanel CreatePanel()
    {
      return new AutoScheduleSettingsPanel();
    }

    /// <summary>
    /// Override this method to return the name of the icon you want to use on your tab.
    /// Icon names can be absolute paths or paths relative to the TestStand application directory.
    /// </summary>
    public override string IconName
    {
      get
      {
        // A relative name resolves against the TestStand application directory.
        return "NI_AutoSchedule.ico";
      }
    }

    /// <summary>
    /// Override this method to return the actual text to be displayed in your tab.
    /// The string expression can include any valid control resource string expression.
    /// </summary>
    public override string TextExpr
    {
        get
        {
            // The tab text is evaluated as an expression, so the quotes must stay escaped; the
            // category matches the panel's ResourceStringCategory.
            return "ResStr(\"AUTOSCHEDULE_STEP_TYPE\", \"TAB_TEXT\")";
        }
    }
  }
}

using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.UI.Support;

using SeqEditSupport = NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    #region ThreadPriorityTabInfo class
    /// <summary>
    /// Registers the thread priority settings panel as a tab in the step type editor.
    /// </summary>
    internal class ThreadPriorityTabInfo : SeqEditSupport.StepTypeEditPanelTabInfo
    {
        /// <summary>
        /// Creates the step type settings panel.
        /// </summary>
        /// <returns> A instance of StepSettings panel instantiated at runtime.</returns>
        public override SeqEditSupport.StepSettingsPanel CreatePanel()
        {
            return new ThreadPrioritySettingsPanel();
        }
        /// <summary>
        /// A property to get the icon name associated with this step type
        /// </summary>
        public override string IconName
        {
            get
            {
                return "ni_ThreadPriority.ico";
            }
        }
        /// <summary>
        /// A property to get the text displayed in the tab of the step type editor panel.
        /// </summary>
        public override String TextExpr
        {
            get 
            { 
                // This is an expression that is evaluated to get the tab text, not literal text.
                // That is why the quotes inside are escaped.
                return "ResStr(\"THREAD_PRIORITY_STEP_TYPE\", \"TAB_TEXT\")"; 
            }
        }
        #endregion
    }
}

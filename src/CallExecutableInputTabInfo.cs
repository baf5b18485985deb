/*
 * Describes the Call Executable step's input tab: it creates a CallExecutableInputOptionsPanel on
 * demand, shows execstep.ico, and takes its caption from a resource-string expression.
 * CODE_ANALYSIS is defined so that the SuppressMessage attribute below, which is conditional on
 * that symbol, is kept.
 */
#define CODE_ANALYSIS

using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class CallExecutableInputTabInfo : StepTypeEditPanelTabInfo
    {
        #region Public Methods

        /// <inheritdoc/>
        public override StepSettingsPanel CreatePanel()
        {
            return new CallExecutableInputOptionsPanel();
        }

        #endregion     // Public Methods

        #region Public Properties

        /// <inheritdoc/>
        public override string IconName
        {
            get { return "execstep.ico"; }
        }

        /// <inheritdoc/>
        public override string TextExpr
        {
            get
            {
                // Returned as expression text rather than the caption itself; when evaluated,
                // ResStr looks up INPUT_TAB_TEXT under CALL_EXECUTABLE_STEP_TYPE.
                return "ResStr(\"CALL_EXECUTABLE_STEP_TYPE\", \"INPUT_TAB_TEXT\")";
            }
        }

        #endregion      // Public Properties
    }
}

/*
 * Describes the message popup step's edit tab: it creates the settings panel and gives the icon
 * file and a resource-string expression for the tab caption.
 */
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    class MessagePopupTabInfo : StepTypeEditPanelTabInfo
    {
        public override StepSettingsPanel CreatePanel()
        {
            return new MessagePopupSettingsPanel();
        }
        public override string IconName 
        { 
            get { return @"MsgBox.ico"; } 
        }

        public override string TextExpr 
        { 
            get { return "ResStr(\"MESSAGE_POPUP_STEP_TYPE\", \"TAB_TEXT\")"; } 
        }
    }
}

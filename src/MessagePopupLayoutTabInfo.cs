/*
 * Describes one tab of the message popup step's edit panel: CreatePanel builds a new
 * MessagePopupLayoutPanel on each call, and the tab also supplies an icon file name and an
 * expression string calling ResStr for its caption.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
    internal class MessagePopupLayoutTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
    {
        public override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
        {
            return new MessagePopupLayoutPanel();
        }
        public override string IconName
        {
            get
            {
                return "MsgBox.ico";
            }
        }
        public override string TextExpr
        {
            get
            {
                return "ResStr(\"MESSAGE_POPUP_STEP_TYPE\", \"LAYOUT_TAB_TEXT\")";
            }
        }
    }
}

/*
 * Checks that the Message Popup step's text, layout and options panels write their edits into the
 * hosted step, and that MessageBoxToolbox packs colours into integers with red in the low byte.
 * The font and colour test goes through the real dialogs: ChooseThroughDialog clicks the box's
 * button, reads the toolbox's shared context menu by reflection, and lets ModalDialog.Answer click
 * a menu item while a responder accepts the modal form it opens.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.StepTypeControls;
using Xunit;

namespace Tests
{
	public class MessagePopupTests
	{
		[Fact]
		public void TitleMessageAndButtonLabelsLandInTheStep()
		{
			PanelTest test = new PanelTest("Message Popup", "MessagePopupTabInfo");
			test.Find<TSExprTextBox>("mTitleExpr").Text = "\"Operator\"";
			test.Find<TSExprTextBox>("mMessageExpr").Text = "\"Insert part \" + Locals.Part";
			test.Find<TSExprTextBox>("mButton2Expr").Text = "\"Cancel\"";

			Assert.Equal("\"Operator\"", test.Host.Step.GetValString("TitleExpr", 0));
			Assert.Equal("\"Insert part \" + Locals.Part", test.Host.Step.GetValString("MessageExpr", 0));
			// The second button's expression is stored under Button2Label, a name that differs
			// from the control's.
			Assert.Equal("\"Cancel\"", test.Host.Step.GetValString("Button2Label", 0));
		}

		/// <summary>Clicks the font button of a box, then the menu item at index, and OKs the dialog it opens.</summary>
		static void ChooseThroughDialog(TSExprTextBox box, int menuItem)
		{
			// Each Button child of the box is clicked, found by type rather than by name.
			foreach (Control child in box.Controls)
				if (child is Button)
					((Button)child).PerformClick();
			// The menu is held in a private static field of MessageBoxToolbox, so it is read by
			// reflection with a null instance; if the field is renamed, GetField returns null and
			// this line throws.
			ContextMenuStrip menu = (ContextMenuStrip)typeof(MessageBoxToolbox).GetField("m_contextMenu", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			ModalDialog.Answer(menu.Items[menuItem].PerformClick, delegate
			{
				// The responder accepts the first modal form among the open ones, and setting
				// DialogResult on a modal form closes it; returning false means no modal form was
				// found in this pass.
				foreach (Form form in Application.OpenForms)
				{
					if (!form.Modal)
						continue;
					form.DialogResult = DialogResult.OK;
					return true;
				}
				return false;
			});
			// The menu is a single static object reused by the next call, so it is closed after
			// each choice.
			menu.Close();
		}

		[Fact]
		public void FontAndColourChosenThroughTheirDialogsLandInTheStep()
		{
			PanelTest test = new PanelTest("Message Popup", "MessagePopupTabInfo");
			TSExprTextBox message = test.Find<TSExprTextBox>("mMessageExpr");
			ChooseThroughDialog(message, 0);
			Assert.False(test.Host.Step.GetValBoolean("MsgFontData.Conform", 0));
			Assert.NotEqual("", test.Host.Step.GetValString("MsgFontData.Name", 0));

			// Conform is set back to true so that the item 1 choice can show that it, too, turns
			// Conform off.
			test.Host.Step.SetValBoolean("MsgFontData.Conform", 0, true);
			ChooseThroughDialog(message, 1);
			Assert.NotEqual(-1, test.Host.Step.GetValNumber("MsgFontData.BackColor", 0));
			Assert.False(test.Host.Step.GetValBoolean("MsgFontData.Conform", 0));
		}

		[Fact]
		public void ButtonLocationLandsInTheStepAndClearsAnAlignmentOfTheOtherAxis()
		{
			PanelTest test = new PanelTest("Message Popup", "MessagePopupLayoutTabInfo");
			TSComboBox location = test.Find<TSComboBox>("mButtonLocationComboBox");
			// ALIGN_RIGHT is preset so that the two location changes show when the alignment
			// survives and when it is cleared.
			test.Host.Step.SetValNumber("ButtonAlignment", 0, MessagePopupLayoutPanel.ALIGN_RIGHT);

			location.SelectedIndex = location.Items.IndexOfValue(MessagePopupLayoutPanel.TOP);
			Assert.Equal(MessagePopupLayoutPanel.TOP, test.Host.Step.GetValNumber("ButtonLocation", 0));
			// TOP keeps the right alignment; LEFT below, a location on the other axis, resets the
			// alignment to 0.
			Assert.Equal(MessagePopupLayoutPanel.ALIGN_RIGHT, test.Host.Step.GetValNumber("ButtonAlignment", 0));

			location.SelectedIndex = location.Items.IndexOfValue(MessagePopupLayoutPanel.LEFT);
			Assert.Equal(MessagePopupLayoutPanel.LEFT, test.Host.Step.GetValNumber("ButtonLocation", 0));
			Assert.Equal(0, test.Host.Step.GetValNumber("ButtonAlignment", 0));

			// A single undo restores both the location and the alignment, so the panel records the
			// two writes as one edit.
			test.Host.EditManager.Undo();
			Assert.Equal(MessagePopupLayoutPanel.TOP, test.Host.Step.GetValNumber("ButtonLocation", 0));
			Assert.Equal(MessagePopupLayoutPanel.ALIGN_RIGHT, test.Host.Step.GetValNumber("ButtonAlignment", 0));
		}

		[Fact]
		public void ResponseSettingsLandInTheStepAndEnablingTheResponseEnablesItsControls()
		{
			PanelTest test = new PanelTest("Message Popup", "MessagePopupOptionsTabInfo");
			TSExprTextBox response = test.Find<TSExprTextBox>("mInitialResponseExpr");
			// The text box and its container share one name.
			TSTextBox maxLength = (TSTextBox)test.Find<TSTextBoxContainer>("mMaxResponseTextBox").ChildControl;
			Assert.False(response.Enabled);

			test.Find<TSCheckBox>("mEnableResponseCheckBox").Checked = true;
			Assert.True(response.Enabled && maxLength.Enabled);
			response.Text = "\"none\"";
			maxLength.Text = "20";

			Step step = test.Host.Step;
			Assert.True(step.GetValBoolean("ShowResponse", 0));
			// The Result.Response flags stay 0 whether the response is enabled here or disabled
			// below.
			Assert.Equal(0, step.GetFlags("Result.Response", 0));
			Assert.Equal("\"none\"", step.GetValString("DefaultResponseExpr", 0));
			// Writing the response also overwrites the older DefaultResponse property with this
			// marker text.
			Assert.Equal("<Obsolete, Use DefaultResponseExpr>", step.GetValString("DefaultResponse", 0));
			Assert.Equal(20, step.GetValNumber("MaxResponseLength", 0));

			test.Find<TSCheckBox>("mEnableResponseCheckBox").Checked = false;
			Assert.False(response.Enabled);
			Assert.Equal(0, step.GetFlags("Result.Response", 0));
		}

		[Fact]
		public void AResponseOfTheOlderPropertyShowsAsAQuotedLiteral()
		{
			PanelTest test = new PanelTest("Message Popup", "MessagePopupOptionsTabInfo");
			// A plain string with embedded quotes is put straight into the older property; the
			// refresh makes the panel read it again.
			test.Host.Step.SetValString("DefaultResponse", 0, "say \"yes\"");
			test.Panel.RefreshPanel(StepSettingsPanel.RefreshReasons.PossiblyExposedDataChanged);
			// The panel shows the string as an expression literal, wrapped in quotes and with each
			// inner quote escaped with a backslash.
			Assert.Equal("\"say \\\"yes\\\"\"", test.Find<TSExprTextBox>("mInitialResponseExpr").Text);
		}

		[Fact]
		public void ColoursRoundTripWithRedInTheLowByte()
		{
			// Red 0x12 goes to the low byte, green 0x34 to the middle byte and blue 0x56 to the
			// high byte, giving 0x563412.
			Color color = Color.FromArgb(0x12, 0x34, 0x56);
			Assert.Equal(0x563412, MessageBoxToolbox.ColorToInt(color));
			Assert.Equal(color.ToArgb(), MessageBoxToolbox.IntToColor(0x563412).ToArgb());
			// In 0x7F0000FF the low byte 0xFF becomes red and the zero bytes leave green and blue
			// at zero; the top byte 0x7F does not reach the colour, which compares equal to opaque
			// red.
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), MessageBoxToolbox.IntToColor(0x7F0000FF).ToArgb());
		}
	}
}

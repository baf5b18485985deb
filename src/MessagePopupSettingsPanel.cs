/*
 * Edits the settings of a Message Popup step: the title and message expressions, six button label
 * expressions, the default, cancel, active and timeout button choices, and the time to wait.
 * Initialize fills the four button combos and binds each control to its step property.
 * RefreshContents then points the expression edits at the current edit context, reloads every
 * value, re-checks the combo error icons and enables or disables the wait field. Clicking the font
 * button on the message or a button edit stores that edit in mExprEditSelected and opens a menu
 * whose three handlers change font, background or conform data under MsgFontData or
 * ButtonFontData[n], each inside a BeginEdit/EndEdit pair. A button combo shows an error whenever
 * the button it selects has an empty label, and this is re-checked when either the combo or that
 * label changes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.Controls.Ax;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// MessagePopupSettingsPanel is a StepTypeSettingsPanel (UserControl) that allows
    /// the user to set the step settings that control the display of the Message Pop-up
    /// step. That includes the title and message expressions, the button labels with
    /// their fonts and colors, the default, cancel and timeout buttons, the active
    /// control and the time to wait.
    /// </summary>
    public partial class MessagePopupSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// Initializes a new instance of the MessagePopupSettingsPanel class.
        /// </summary>
        public MessagePopupSettingsPanel()
        {
            // Builds the controls and wires their events from the designer part. Combo items,
            // property bindings and error providers are set up later in Initialize, so the
            // controls have no step binding until then.
            InitializeComponent();
        }

        #region StepTypeSettingsPanel Overrides

        /// <summary>
        /// This method is called once when the Step Settings wizard is opened to initialize
        /// the step settings panel.  Use this method to perform optional GUI initialization
        /// arising from the control's parent environment such as graphics, font.
        /// </summary>
        /// <remarks>
        /// When overriding this method, it is important to call this base class function
        /// so the base class can do its own initialization.
        /// </remarks>
        protected override void Initialize()
        {
            // Always call the base class so it can do its work.
            base.Initialize();

            // setup the combo boxes
            PopulateButtonComboBox(mDefaultBtnComboBox, true, false);
            // Default, cancel and timeout combos start with NONE (value 0), so their index 0 means
            // no button and index n means button n.
            PopulateButtonComboBox(mCancelBtnComboBox, true, false);
            // The active control combo has no NONE entry and ends with RESPONSE_STRING, so its
            // indices are shifted by one compared with the other three. GetSelectedButtonExpr
            // compensates for this shift.
            PopulateButtonComboBox(mActiveControlComboBox, false, true);
            PopulateButtonComboBox(mTimeoutBtnComboBox, true, false);

            // Bind each control to the step property it edits.
            mTitleExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TitleExpr");
            // Each specifier names the step property the control reads and writes when
            // RefreshControlValue runs or the user edits it. The names must match the step type's
            // properties.
            mMessageExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("MessageExpr");
            // The six label edits map in order to Button1Label through Button6Label; the same
            // order is used by GetFontInfoLookupString and GetSelectedButtonExpr.
            mButton1Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button1Label");
            mButton2Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button2Label");
            mButton3Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button3Label");
            mButton4Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button4Label");
            mButton5Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button5Label");
            mButton6Expr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Button6Label");
            mDefaultBtnComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DefaultButton");
            mCancelBtnComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CancelButton");
            // The timeout combo is bound to TimerButton; UpdateEnable reads its value to decide
            // whether the wait field can be edited.
            mTimeoutBtnComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TimerButton");
            mActiveControlComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ActiveCtrl");
            mTimeToWait.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TimeToWait");

            // The font button is located by its Kind (FontButtonKind), not by position. Only the
            // message edit and the six button edits get this tooltip; the title edit has no font
            // handling here.
            mMessageExpr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton1Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton2Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton3Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton4Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton5Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
            mButton6Expr.Buttons.GetItem(FontButtonKind, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText = Translator.Translate("FONT_BUTTON_TOOLTIP");
           
            // Scale the minimum scroll size to the current DPI so the scroll bar
            // is displayed correctly.
            Graphics g = CreateGraphics();
            // AutoScrollMinSize is 660 by 230 in the designer, measured at 96 DPI. At 144 DPI, for
            // example, it becomes 990 by 345, so the scroll bars appear at the right point on
            // larger displays.
            Size origScrollSize = AutoScrollMinSize;
            // The cast to int truncates, so a fractional result is rounded down.
            origScrollSize.Height = (int)(origScrollSize.Height * g.DpiY / 96);
            origScrollSize.Width = (int)(origScrollSize.Width * g.DpiX / 96);
            AutoScrollMinSize = origScrollSize;

            // Set up the error providers
            mDefaultButtonErrorProvider.Initialize(Translator);
            // Each error provider puts its icon at the middle left of its own combo with no
            // padding. The icon only shows once RefreshErrorProvider passes a non-empty message.
            mDefaultButtonErrorProvider.SetIconAlignment(mDefaultBtnComboBox, ErrorIconAlignment.MiddleLeft);
            mDefaultButtonErrorProvider.SetIconPadding(mDefaultBtnComboBox, 0);

            // The cancel combo has its own provider, so an error on one combo never hides or
            // replaces an error on another.
            mCanelButtonErrorProvider.Initialize(Translator);
            mCanelButtonErrorProvider.SetIconAlignment(mCancelBtnComboBox, ErrorIconAlignment.MiddleLeft);
            mCanelButtonErrorProvider.SetIconPadding(mCancelBtnComboBox, 0);

            mActiveControlErrorProvider.Initialize(Translator);
            mActiveControlErrorProvider.SetIconAlignment(mActiveControlComboBox, ErrorIconAlignment.MiddleLeft);
            mActiveControlErrorProvider.SetIconPadding(mActiveControlComboBox, 0);

            mTimeoutButtonErrorProvider.Initialize(Translator);
            mTimeoutButtonErrorProvider.SetIconAlignment(mTimeoutBtnComboBox, ErrorIconAlignment.MiddleLeft);
            mTimeoutButtonErrorProvider.SetIconPadding(mTimeoutBtnComboBox, 0);
        }

        /// <summary>
        /// This method is called when the StepTypeSettingsPanel is initialized
        /// and whenever the currently selected step changes.  This allows the
        /// StepTypeSettingsPanel to update its display based on these change.
        /// </summary>
        /// <param name="refreshReason"> 
        /// Indicates why RefreshContents() was called. 
        /// </param>
		protected override void RefreshContents(RefreshReasons refreshReason) 
		{
			// The edit context comes from the edit manager of the selected steps. The as-cast
			// gives null if it is not a PropertyObject.
			PropertyObject editContext = SelectedSteps.EditManager.EditContext as PropertyObject;

            // Only the expression edits receive the edit context; the combos and the wait field
            // are refreshed without one.
            mTitleExpr.Context = editContext;
			mTitleExpr.RefreshControlValue();

			mMessageExpr.Context = editContext;
			mMessageExpr.RefreshControlValue();

			mButton1Expr.Context = editContext;
			mButton1Expr.RefreshControlValue();

			mButton2Expr.Context = editContext;
			mButton2Expr.RefreshControlValue();

			mButton3Expr.Context = editContext;
			mButton3Expr.RefreshControlValue();

			mButton4Expr.Context = editContext;
			mButton4Expr.RefreshControlValue();

			mButton5Expr.Context = editContext;
			mButton5Expr.RefreshControlValue();

			mButton6Expr.Context = editContext;
			mButton6Expr.RefreshControlValue();

			// Combo values must be reloaded before RefreshErrorProvider runs below, because the
			// error check reads each combo's current SelectedIndex.
			mDefaultBtnComboBox.RefreshControlValue();
			mCancelBtnComboBox.RefreshControlValue();
			mTimeToWait.RefreshControlValue();
			mTimeoutBtnComboBox.RefreshControlValue();
			mActiveControlComboBox.RefreshControlValue();
            // Each check looks at the label of the button the combo selects. For example, if the
            // default combo selects Button 3 and that label is blank, an error icon appears beside
            // the default combo.
            RefreshErrorProvider(mDefaultBtnComboBox);
            RefreshErrorProvider(mCancelBtnComboBox);
            RefreshErrorProvider(mActiveControlComboBox);
            RefreshErrorProvider(mTimeoutBtnComboBox);
			// Runs last so it sees the timeout combo's freshly loaded value.
			UpdateEnable();
		}

        /// <summary>
        /// Fills a combo with the button choices. Values are numbers: NONE is 0 and BUTTON_1
        /// through BUTTON_6 are 1 to 6. The item texts are resource keys that Localize then
        /// translates.
        /// </summary>
        private static void PopulateButtonComboBox(TSComboBox comboBox, bool showNone, bool showResponseString)
        {
            if (showNone)
            {
                // Inserting at -1 appends, so item order and item indices follow the order of
                // these calls.
                comboBox.Items.Insert(-1, "NONE", -1, 0d);
            }
            comboBox.Items.Insert(-1, "BUTTON_1", -1, 1d);
            comboBox.Items.Insert(-1, "BUTTON_2", -1, 2d);
            comboBox.Items.Insert(-1, "BUTTON_3", -1, 3d);
            comboBox.Items.Insert(-1, "BUTTON_4", -1, 4d);
            comboBox.Items.Insert(-1, "BUTTON_5", -1, 5d);
            comboBox.Items.Insert(-1, "BUTTON_6", -1, 6d);
            if (showResponseString)
            {
                // RESPONSE_STRING also carries value 0, and it sits at the last index, after
                // BUTTON_6.
                comboBox.Items.Insert(-1, "RESPONSE_STRING", -1, 0);
            }
            // Translates the keys inserted above using the step type's resource category.
            comboBox.Localize("MESSAGE_POPUP_STEP_TYPE");
        }

		/// <summary>
		/// Registers the controls and the font properties as locations
		/// to be visited when Goto Location is chosen.
		/// </summary>
        protected override void RegisterForGotoLocation()
        {
            // Register the expressions.
            RegisterControlForGotoLocation(mTitleExpr);
            // Each bound control is registered so Goto Location can reach the property it edits.
            RegisterControlForGotoLocation(mMessageExpr);
            RegisterControlForGotoLocation(mButton1Expr);
            RegisterControlForGotoLocation(mButton2Expr);
            RegisterControlForGotoLocation(mButton3Expr);
            RegisterControlForGotoLocation(mButton4Expr);
            RegisterControlForGotoLocation(mButton5Expr);
            RegisterControlForGotoLocation(mButton6Expr);
            RegisterControlForGotoLocation(mDefaultBtnComboBox);
            RegisterControlForGotoLocation(mCancelBtnComboBox);
            RegisterControlForGotoLocation(mActiveControlComboBox);
            RegisterControlForGotoLocation(mTimeoutBtnComboBox);
            RegisterControlForGotoLocation(mTimeToWait);
            // The font data containers themselves lead to the edit whose font button changes them.
            // ButtonFontData[0] belongs to button 1, and so on.
            RegisterControlForGotoLocation("MsgFontData", PropertyObjectElements.PropObjElement_Value, mMessageExpr);
            RegisterControlForGotoLocation("ButtonFontData[0]", PropertyObjectElements.PropObjElement_Value, mButton1Expr);
            RegisterControlForGotoLocation("ButtonFontData[1]", PropertyObjectElements.PropObjElement_Value, mButton2Expr);
            RegisterControlForGotoLocation("ButtonFontData[2]", PropertyObjectElements.PropObjElement_Value, mButton3Expr);
            RegisterControlForGotoLocation("ButtonFontData[3]", PropertyObjectElements.PropObjElement_Value, mButton4Expr);
            RegisterControlForGotoLocation("ButtonFontData[4]", PropertyObjectElements.PropObjElement_Value, mButton5Expr);
            RegisterControlForGotoLocation("ButtonFontData[5]", PropertyObjectElements.PropObjElement_Value, mButton6Expr);

            // Register the Font/Color property.
            foreach (string fontProperty in MessageBoxToolbox.FontLookupStrings)
            {
                // Each font sub-property, as listed by MessageBoxToolbox.FontLookupStrings, also
                // leads to the matching edit. This gives seven registrations for every string in
                // that list.
                RegisterControlForGotoLocation("MsgFontData." + fontProperty, PropertyObjectElements.PropObjElement_Value, mMessageExpr);
                RegisterControlForGotoLocation("ButtonFontData[0]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton1Expr);
                RegisterControlForGotoLocation("ButtonFontData[1]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton2Expr);
                RegisterControlForGotoLocation("ButtonFontData[2]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton3Expr);
                RegisterControlForGotoLocation("ButtonFontData[3]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton4Expr);
                RegisterControlForGotoLocation("ButtonFontData[4]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton5Expr);
                RegisterControlForGotoLocation("ButtonFontData[5]." + fontProperty, PropertyObjectElements.PropObjElement_Value, mButton6Expr);
            }
        }

		#endregion

        #region Utility Methods

        /// <summary>
        /// Decides whether the time to wait field can be edited, based on the timeout button
        /// choice.
        /// </summary>
        private void UpdateEnable()
		{
            // enable/disable timeout time edit control
		    if (mTimeoutBtnComboBox.HasMultipleValues)
		    {
                // When the timeout combo reports multiple values, there is no single choice to
                // test, so the wait field stays disabled.
                mTimeToWait.Enabled = false;
		    }
            else
            {
                // NONE has value 0, so choosing no timeout button disables the wait field.
                // Choosing Button 2 (value 2) enables it.
                mTimeToWait.Enabled = ((double)mTimeoutBtnComboBox.SelectedValue != 0d);
            }
		}


        #endregion

        #region Private Data

        /// <summary>
        /// The Kind value that marks the font button on an expression edit. Initialize uses it to
        /// find the button and give it a tooltip, and mExprEdit_ButtonClick uses it to ignore
        /// clicks on other buttons.
        /// </summary>
        private const int FontButtonKind = 1000;

        /// <summary>
        /// Set by mExprEdit_ButtonClick before the font menu is shown. The three menu handlers read
        /// it because their EventHandler arguments do not say which edit opened the menu.
        /// </summary>
        private TSExprTextBox mExprEditSelected;

        /// <summary>
        /// Maps an edit to the root path of its font data. Button n maps to ButtonFontData[n-1];
        /// for example, mButton4Expr gives ButtonFontData[3].
        /// </summary>
        private string GetFontInfoLookupString(TSExprTextBox exprEdit)
        {
            if (exprEdit == mMessageExpr)
            {
                return "MsgFontData";
            }
            if (exprEdit == mButton1Expr)
            {
                return "ButtonFontData[0]";
            }
            if (exprEdit == mButton2Expr)
            {
                return "ButtonFontData[1]";
            }
            if (exprEdit == mButton3Expr)
            {
                return "ButtonFontData[2]";
            }
            if (exprEdit == mButton4Expr)
            {
                return "ButtonFontData[3]";
            }
            if (exprEdit == mButton5Expr)
            {
                return "ButtonFontData[4]";
            }
            if (exprEdit == mButton6Expr)
            {
                return "ButtonFontData[5]";
            }
            // The title edit, or any other control, has no font data. The designer does not wire
            // the title edit's ButtonClick event, so the font handlers never pass it here.
            throw new ArgumentException("Invalid Expression Edit Control");
        }

        #endregion

        #region TSText Events

        /// <summary>
        /// The timeout combo fires both this event and Changed. This one refreshes the wait field's
        /// enabled state once a choice is committed.
        /// </summary>
        private void mTimeoutBtnComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateEnable();
        }

        #endregion

        #region Control Events

        private void mExprEdit_ButtonClick(object sender, _ExpressionEditEvents_ButtonClickEvent e)
        {
            // The sender is cast without a check. Only the message and button expression edits
            // subscribe to this handler in the designer.
            mExprEditSelected = (TSExprTextBox)sender;
            // Opens a menu whose three entries call the font, background and conform handlers in
            // that order. The menu is placed using the clicked button's window handle.
            if (e.btn.Kind == FontButtonKind)
                MessageBoxToolbox.DisplayContextMenu(new HandleRef(e.btn, new IntPtr(e.btn.hWnd)),
                    new EventHandler[] { fontMenuItemClicked, backgroundMenuItemClicked, conformMenuItemClicked },
                    SelectedSteps,
                    GetFontInfoLookupString(mExprEditSelected),
                    Translator);
        }

        #region Font and Color Dialog Event Handlers

        private void fontMenuItemClicked(object sender, EventArgs e)
        {
            // The dialog is built from the first selected step only. With several steps selected,
            // it starts from the first step's font, even though SetFontSelection later applies the
            // choice to all selected steps.
            using (FontDialog fontDlg = MessageBoxToolbox.BuildFontDialog(SelectedSteps[0].AsPropertyObject(),
                                                                            GetFontInfoLookupString(mExprEditSelected),
                                                                            SystemColors.WindowText,
                                                                            SystemFonts.MessageBoxFont))
            {
                // Disable the ability to modify the script font
                fontDlg.AllowScriptChange = false;

                // Edit mode is requested before the dialog opens. If that fails, it is tried again
                // after OK, so a choice made in the dialog is not lost.
                bool editModeStarted = SelectedSteps.EditManager.BeginEdit(mExprEditSelected);

                if (fontDlg.ShowDialog() == DialogResult.OK)
                {
                    // If we already had started the edit, just make the changes
                    if (editModeStarted)
                    {
                        // Edit mode already holds here, so the selection is written at once to
                        // every selected step under this edit's font path.
                        MessageBoxToolbox.SetFontSelection(GetFontInfoLookupString(mExprEditSelected), fontDlg, SelectedSteps);
                    }
                    else if (SelectedSteps.EditManager.BeginEdit(mExprEditSelected))
                    {
                        // Marks the retry as successful so the EndEdit below balances it.
                        editModeStarted = true;
                        MessageBoxToolbox.SetFontSelection(GetFontInfoLookupString(mExprEditSelected), fontDlg, SelectedSteps);
                    }
                }
                // else, the user canceled the operation or something just didn't work out.

                if (editModeStarted)
                {
                    // EndEdit is called only when a BeginEdit succeeded, so every begin has
                    // exactly one end, whether the dialog was cancelled or accepted.
                    SelectedSteps.EditManager.EndEdit();
                }
            }
        }


        private void backgroundMenuItemClicked(object sender, EventArgs e)
        {
            using (ColorDialog colorDlg = new ColorDialog())
            {
                // Reads the stored background as a number from the first selected step; the 0
                // passed here is the lookup options argument.
                int background = (int)SelectedSteps[0].AsPropertyObject().GetValNumber(GetFontInfoLookupString(mExprEditSelected) + ".BackColor", 0);
                // A stored value of -1 is shown as the system window color in the dialog. Any
                // other value is converted with IntToColor.
                if (background == -1)
                {
                    colorDlg.Color = SystemColors.Window;
                }
                else
                {
                    colorDlg.Color = MessageBoxToolbox.IntToColor(background);
                }

                // Same begin, retry and end pattern as the font handler: request edit mode first,
                // retry after OK, end only if edit mode was started.
                bool editModeInitiated = SelectedSteps.EditManager.BeginEdit(mExprEditSelected);

                if (colorDlg.ShowDialog() == DialogResult.OK)
                {
                    if (editModeInitiated)
                    {
                        // The chosen color is written to every selected step, and Conform is set
                        // to false for the same font path. This turns off conforming whenever a
                        // custom background is picked.
                        SelectedSteps.GetPropertyAccessor(GetFontInfoLookupString(mExprEditSelected) + ".BackColor").SetValue(MessageBoxToolbox.ColorToInt(colorDlg.Color), mExprEditSelected);
                        SelectedSteps.GetPropertyAccessor(GetFontInfoLookupString(mExprEditSelected) + ".Conform").SetValue(false);
                    }
                    else if (SelectedSteps.EditManager.BeginEdit(mExprEditSelected))
                    {
                        editModeInitiated = true;
                        // Retry branch; the writes are identical to those in the branch above.
                        SelectedSteps.GetPropertyAccessor(GetFontInfoLookupString(mExprEditSelected) + ".BackColor").SetValue(MessageBoxToolbox.ColorToInt(colorDlg.Color), mExprEditSelected);
                        SelectedSteps.GetPropertyAccessor(GetFontInfoLookupString(mExprEditSelected) + ".Conform").SetValue(false);
                    }
                }

                if (editModeInitiated)
                {
                    // Balances whichever BeginEdit succeeded.
                    SelectedSteps.EditManager.EndEdit();
                }
            }
        }


        /// <summary>
        /// Conforms the selected steps' font data for this edit's path. Nothing changes if edit
        /// mode cannot be started.
        /// </summary>
        private void conformMenuItemClicked(object sender, EventArgs e)
        {
            if (SelectedSteps.EditManager.BeginEdit(mExprEditSelected))
            {
                MessageBoxToolbox.ConformSteps(SelectedSteps, GetFontInfoLookupString(mExprEditSelected));
                // Runs only inside the successful BeginEdit, so begin and end stay paired.
                SelectedSteps.EditManager.EndEdit();
            }
        }


        #endregion

        #region IHelpSupport Integration
        /// <summary>
        /// This property provides the information that makes the Help Button
        /// work correctly with this Control. 
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                // No help file path is supplied; only HelpID returns a value.
                return String.Empty;
            }
        }

        /// <summary>
        /// This property provides the information that makes the Help Button
        /// work correctly with this Control. 
        /// </summary>
        public int HelpID
        {
            get { return 9195; }
        }

        #endregion

        #region Control Integration

        /// <summary>
        /// All four button combos send their Changed events here. Each change re-checks only the
        /// combo that changed.
        /// </summary>
        private void mBtnComboBox_Changed(object sender, _TSComboBoxEvents_ChangedEvent e)
        {
            RefreshErrorProvider((TSComboBox)sender);
        }

        /// <summary>
        /// Runs when a button label expression changes. Every combo that currently selects that
        /// button is re-checked. For example, if both the default and cancel combos select Button
        /// 2, editing mButton2Expr refreshes both of their error icons.
        /// </summary>
        private void mExprEdit_Change(object sender, System.EventArgs e)
        {
            TSComboBox[] buttonCombos = new TSComboBox[] {mDefaultBtnComboBox,
                                                          mCancelBtnComboBox,
                                                          mActiveControlComboBox,
                                                          mTimeoutBtnComboBox};

            foreach (TSComboBox btnCombo in buttonCombos)
            {
                TSExprTextBox btnExpr = GetSelectedButtonExpr(btnCombo);
                if (btnExpr == sender)
                {
                    RefreshErrorProvider(btnCombo);
                }
            }
            
        }

        /// <summary>
        /// Builds an error message for one combo and passes it to that combo's own provider. When
        /// the label is fine, the message passed is empty.
        /// </summary>
        private void RefreshErrorProvider(TSComboBox btnCombo)
        {
            string errorMessage = string.Empty;

            TSExprTextBox btnExpr = GetSelectedButtonExpr(btnCombo);
            // A null edit means NONE, no selection, or RESPONSE_STRING is chosen. In these cases
            // there is no label to check, so no error is set.
            if (btnExpr != null)
            {
                // A label that is blank after trimming, or that is exactly two double quotes (an
                // empty string literal), counts as empty. For example, " \"\" " trims to "\"\""
                // and is flagged.
                string btnLabel = btnExpr.DisplayText.Trim();
                if ((btnLabel.Length == 0) || (btnLabel == "\"\""))
                {
                    errorMessage = Translator.Translate("BAD_BTN_EMPTY_LABEL_ERR_MSG");
                }
            }

            TSErrorProvider errorProvider = GetRelatedErrorProvider(btnCombo);
            errorProvider.SetError(btnCombo, errorMessage, true);
        }

        private TSExprTextBox GetSelectedButtonExpr(TSComboBox btnCombo)
        {
            // A negative SelectedIndex means nothing is selected, so there is no button to check.
            int selBtn = btnCombo.SelectedIndex;
            if (selBtn < 0)
            {
                return null;
            }

            // Slot 0 (NONE) and slot 7 (RESPONSE_STRING) are null, and slots 1 to 6 hold the
            // button edits.
            TSExprTextBox[] buttonExprs = new TSExprTextBox[] {null,
                                                               mButton1Expr, 
                                                               mButton2Expr, 
                                                               mButton3Expr,
                                                               mButton4Expr, 
                                                               mButton5Expr, 
                                                               mButton6Expr, 
                                                               null};

            // The active control combo has no NONE item, so its index is shifted by one. Its index
            // 0 (BUTTON_1) becomes 1, giving mButton1Expr, and its index 6 (RESPONSE_STRING)
            // becomes 7, giving null. The other combos use their index directly: index 3 gives
            // mButton3Expr.
            int btnIndex = (btnCombo == mActiveControlComboBox) ? selBtn + 1 : selBtn;

            // Guards against any index beyond the eight slots.
            if (btnIndex >= buttonExprs.Length)
            {
                return null;
            }

            return buttonExprs[btnIndex];
        }

        /// <summary>
        /// Uses two parallel arrays, so the order of the combos must match the order of the
        /// providers.
        /// </summary>
        private TSErrorProvider GetRelatedErrorProvider(TSComboBox btnCombo)
        {
            TSComboBox[] buttonCombos = new TSComboBox[] {mDefaultBtnComboBox,
                                                          mCancelBtnComboBox,
                                                          mActiveControlComboBox,
                                                          mTimeoutBtnComboBox};

            TSErrorProvider[] errorProviders = new TSErrorProvider[] {mDefaultButtonErrorProvider,
                                                                       mCanelButtonErrorProvider,
                                                                       mActiveControlErrorProvider,
                                                                       mTimeoutButtonErrorProvider};

            // A combo that is not in the list gives index -1, and the array access below then
            // throws.
            int index = Array.IndexOf<TSComboBox>(buttonCombos, btnCombo);
            return errorProviders[index];
        }
        #endregion
        #endregion
    }
}

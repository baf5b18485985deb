/*
 * A step settings panel that edits the remote-run settings stored under RemoteSettings on the
 * selected steps: an enable flag, the host, the port and a password given either as literal text
 * or as an expression. Initialize binds each control to a property, either by path or through one
 * of two nested specifiers. The host specifier rewrites the host text when its by-expression flag
 * changes, and the password specifier encodes and decodes the stored password through engine
 * internal options. RefreshContents reloads every control from the edit context and then
 * recomputes visibility and enable state. Checkbox commits route back into a refresh or a
 * visibility update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class CallExecutableRemoteSettingsDialog : StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mRemoteCallCheckBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mRemotePortExpr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mPasswordExpr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mPasswordByExprCheckBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mPortLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mPasswordLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mPasswordTextBox;
        /// <summary>
        /// Wraps mPasswordTextBox as its ChildControl and is the control added to mRemotePanel, so
        /// the text box sits inside the panel through this container.
        /// </summary>
        private TSTextBoxContainer mPasswordTextBoxContainer;
        private RemoteHostControl mRemoteHost;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mRemoteHostLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mRemoteGroupBox;
        /// <summary>
        /// Its Enabled state and the Enabled state of each direct child follow the remote-call
        /// checkbox in UpdateEnable.
        /// </summary>
        private TSPanel mRemotePanel;

        public CallExecutableRemoteSettingsDialog()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        protected override void Initialize()
        {
            // Base setup runs before any binding below.
            base.Initialize();

            mRemoteCallCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteSettings.Enabled");

            mRemoteHost.RemoteHostExprTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteSettings.Host");
            mRemoteHost.RemoteHostExprTextBox.SetCustomIcon("NI_SequenceEditor\\StepSettings\\ni_hostbrowse.ico", 1000);
            // The flag is bound through a custom specifier rather than a property path, so
            // toggling it also converts the stored host text.
            mRemoteHost.SpecifyByExprCheckBox.PropertySpecifier = new CallExecutableHostIsExprSpecifier(Engine);
            // After the flag commits, the host text may have been rewritten, so the whole panel
            // reloads to show it.
            mRemoteHost.SpecifyByExprCheckBox.CommittedValue += SpecifyByExprCheckBox_CommittedValue;
            // The literal password box goes through the encoding specifier, while mPasswordExpr
            // below is bound to the same property by plain path and writes the expression text
            // unencoded.
            mPasswordTextBox.PropertySpecifier = new RemotePasswordSpecifier(Engine);
            mRemotePortExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteSettings.Port");

            mPasswordExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteSettings.Password");
            mPasswordByExprCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteSettings.PasswordByExpr");
        }

        private void SpecifyByExprCheckBox_CommittedValue(object sender, EventArgs e)
        {
            RefreshContents();
        }

        #region Overrides

        /// <summary>
        /// The edit context is assigned before the RefreshControlValue calls so the host and
        /// expression controls work against the current step. Visibility is then set before enable
        /// state. The refreshReason argument is not used.
        /// </summary>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            mRemoteHost.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
            mRemotePortExpr.Context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mPasswordExpr.Context = SelectedSteps.EditManager.EditContext as PropertyObject;

            mPasswordTextBox.RefreshControlValue();
            mRemotePortExpr.RefreshControlValue();
            mPasswordExpr.RefreshControlValue();

            mRemoteCallCheckBox.RefreshControlValue();
            mPasswordByExprCheckBox.RefreshControlValue();

            UpdateVisibility();
            UpdateEnable();
        }

        protected override void RegisterForGotoLocation()
        {
            RegisterControlForGotoLocation(mRemoteCallCheckBox);
            RegisterControlForGotoLocation(mRemoteHost.RemoteHostExprTextBox);
            RegisterControlForGotoLocation(mRemoteHost.SpecifyByExprCheckBox);
            RegisterControlForGotoLocation(mRemotePortExpr);
            RegisterControlForGotoLocation(mPasswordByExprCheckBox);
            // The two password controls share one property, so each delegate decides whether
            // navigation lands on the literal box or on the expression box.
            RegisterControlForGotoLocation(mPasswordTextBox, PasswordGotoLocationDelegate);
            RegisterControlForGotoLocation(mPasswordExpr, PasswordExprGotoLocationDelegate);
        }

        /// <summary>
        /// The exact complement of PasswordExprGotoLocationDelegate, so exactly one password
        /// control answers for a given selection.
        /// </summary>
        private bool PasswordGotoLocationDelegate(StepCollection selectedSteps)
        {
            return !PasswordExprGotoLocationDelegate(selectedSteps);
        }

        private bool PasswordExprGotoLocationDelegate(StepCollection selectedSteps)
        {
            // A null PasswordByExpr value counts as false, which sends navigation to the literal
            // password box.
            if (selectedSteps.GetPropertyAccessor("RemoteSettings.PasswordByExpr").Value == null)
                return false;
            return (bool)selectedSteps.GetPropertyAccessor("RemoteSettings.PasswordByExpr").Value;
        }

        /// <summary>
        /// Undo snapshot for the host-by-expression flag. SetValue on the flag may also rewrite the
        /// host, so undo must restore both values together.
        /// </summary>
        private struct RestoreStateForUndoHostIsExpr
        {
            public bool IsExpr;
            public string Expr;

            public RestoreStateForUndoHostIsExpr(bool isExpr, string expr)
            {
                IsExpr = isExpr;
                Expr = expr;
            }
        }

        private class CallExecutableHostIsExprSpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            public CallExecutableHostIsExprSpecifier(Engine engine) : base("RemoteSettings.HostByExpr")
            {
                mEngine = engine;
            }

            /// <summary>
            /// Reads the flag from rootProperty cast straight to PropertyObject, while SetValue and
            /// the undo methods go through GetStep.
            /// </summary>
            public object GetValue(object rootProperty)
            {
                PropertyObject sourceObject = rootProperty as PropertyObject;
                return sourceObject.GetValBoolean("RemoteSettings.HostByExpr", 0);
            }

            public object GetDefaultValue(object rootProperty)
            {
                // The default is read by running GetValue on the step type instead of the step.
                return GetValue(GetStepType(rootProperty));
            }

            public bool IsEditable(object rootProperty)
            {
                return IsPropertyEditable(rootProperty);
            }

            public void SetValue(object rootProperty, object newValue)
            {
                PropertyObject sourceObject = GetStep(rootProperty).AsPropertyObject();
                bool currentState = sourceObject.GetValBoolean("RemoteSettings.HostByExpr", 0);
                // Switching from expression to literal keeps the host only when the expression is
                // a single string literal. For example, the expression "lab-pc" with quotes
                // becomes lab-pc after unescaping. Any other expression, such as Locals.Host, has
                // no literal form, so the host is cleared.
                if (currentState && (bool)newValue == false)
                {
                    ExpressionWrapper hostExpression = new ExpressionWrapper(mEngine);
                    hostExpression.Text = sourceObject.GetValString("RemoteSettings.Host", 0);
                    if (hostExpression.IsStringLiteral())
                    {
                        sourceObject.SetValString("RemoteSettings.Host", 0, MiscUtil.UnescapeSpecialChars(hostExpression.GetStringConstant(0), false));
                    }
                    else
                    {
                        sourceObject.SetValString("RemoteSettings.Host", 0, "");
                    }
                }
                // Switching from literal to expression escapes the text and wraps it in quotes, so
                // lab-pc becomes the expression "lab-pc". When the flag does not change, neither
                // branch runs and the host is left as it is.
                if (!currentState && (bool)newValue == true)
                {
                    sourceObject.SetValString("RemoteSettings.Host", 0, "\"" + MiscUtil.EscapeSpecialChars(sourceObject.GetValString("RemoteSettings.Host", 0), false) + "\"");
                }
                // The flag is written last, after any host rewrite has finished.
                sourceObject.SetValBoolean("RemoteSettings.HostByExpr", 0, (bool)newValue);
            }

            public object GetStateForUndo(object rootProperty)
            {
                PropertyObject sourceObject = GetStep(rootProperty).AsPropertyObject();
                // Both values are captured before any change so that RestoreStateForUndo can put
                // back the original pairing.
                return new RestoreStateForUndoHostIsExpr(sourceObject.GetValBoolean("RemoteSettings.HostByExpr", 0), sourceObject.GetValString("RemoteSettings.Host", 0));
            }

            public void RestoreStateForUndo(object rootProperty, object stateObject)
            {
                RestoreStateForUndoHostIsExpr savedValues = (RestoreStateForUndoHostIsExpr)stateObject;
                PropertyObject sourceObject = GetStep(rootProperty).AsPropertyObject();

                sourceObject.SetValBoolean("RemoteSettings.HostByExpr", 0, savedValues.IsExpr);
                sourceObject.SetValString("RemoteSettings.Host", 0, savedValues.Expr);
            }

            private Engine mEngine;
        }

        /// <summary> Password property specifier class. </summary>
        public class RemotePasswordSpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            /// <summary> Constructs the property specifier. </summary>		
            /// <param name="engine">The TestStand API engine.</param>
            public RemotePasswordSpecifier(Engine engine) : base("RemoteSettings.Password")
            {
                mEngine = engine;
            }

            /// <summary>
            /// The stored property holds the encoded form. An empty value is returned unchanged
            /// without decoding. Otherwise the value is copied into a temporary unnamed string
            /// PropertyObject, and the DecodePropValString internal option decodes it in place
            /// before the result is read back.
            /// </summary>
            public object GetValue(object stepObject)
            {
                string encodedPassword = GetStep(stepObject).AsPropertyObject().GetValString("RemoteSettings.Password", 0);
                if (encodedPassword == "")
                    return encodedPassword;
                PropertyObject encodedPasswordPO = mEngine.NewPropertyObject(PropertyValueTypes.PropValType_String, false, "", 0);
                encodedPasswordPO.SetValString("", 0, GetStep(stepObject).AsPropertyObject().GetValString("RemoteSettings.Password", 0));
                mEngine.SetInternalOption(InternalOptions.InternalOption_DecodePropValString, encodedPasswordPO);
                return encodedPasswordPO.GetValString("", 0);
            }

            public object GetDefaultValue(object stepObject)
            {
                return "";
            }

            public bool IsEditable(object stepObject)
            {
                return IsPropertyEditable(stepObject);
            }

            /// <summary>
            /// An empty password is stored as empty without encoding, which matches the empty check
            /// in GetValue. Any other value is encoded in a temporary string PropertyObject through
            /// EncodePropValString, and the encoded text is written to the step.
            /// </summary>
            public void SetValue(object stepObject, object newValue)
            {
                if ((string)newValue == "")
                {
                    GetStep(stepObject).AsPropertyObject().SetValString("RemoteSettings.Password", 0, "");
                    return;
                }
                PropertyObject encodedPasswordPO = mEngine.NewPropertyObject(PropertyValueTypes.PropValType_String, false, "", 0);
                encodedPasswordPO.SetValString("", 0, (string)newValue);
                mEngine.SetInternalOption(InternalOptions.InternalOption_EncodePropValString, encodedPasswordPO);
                GetStep(stepObject).AsPropertyObject().SetValString("RemoteSettings.Password", 0, encodedPasswordPO.GetValString("", 0));

            }

            /// <summary>
            /// The undo state is the decoded password, and RestoreStateForUndo re-encodes it
            /// through SetValue.
            /// </summary>
            public object GetStateForUndo(object stepObject)
            {
                return GetValue(stepObject);
            }

            public void RestoreStateForUndo(object stepObject, object stateObject)
            {
                SetValue(stepObject, stateObject);

            }

            private Engine mEngine;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallExecutableRemoteSettingsDialog));
            this.mRemoteCallCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mRemotePortExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mPasswordExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mPasswordByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mPortLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mPasswordLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mPasswordTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mPasswordTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mRemoteHost = new NationalInstruments.TestStand.SeqEdit.Support.RemoteHostControl();
            this.mRemoteHostLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mRemoteGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mRemotePanel = new NationalInstruments.TestStand.SeqEdit.Support.TSPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mRemotePortExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPasswordExpr)).BeginInit();
            this.mRemoteGroupBox.SuspendLayout();
            this.mRemotePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mRemoteCallCheckBox
            // 
            this.mRemoteCallCheckBox.CommandDescription = "CHANGE_RUN_REMOTE_STATUS";
            this.mRemoteCallCheckBox.Location = new System.Drawing.Point(16, 4);
            this.mRemoteCallCheckBox.Name = "mRemoteCallCheckBox";
            this.mRemoteCallCheckBox.Size = new System.Drawing.Size(102, 17);
            this.mRemoteCallCheckBox.TabIndex = 0;
            this.mRemoteCallCheckBox.Text = "RUN_REMOTE";
            this.mRemoteCallCheckBox.UseVisualStyleBackColor = true;
            this.mRemoteCallCheckBox.CommittedValue += new System.EventHandler(this.mRemoteCallCheckBox_CommittedValue);
            // 
            // mRemotePortExpr
            // 
            this.mRemotePortExpr.CommandDescription = "CHANGE_REMOTE_PORT";
            this.mRemotePortExpr.DisplayString = "";
            this.mRemotePortExpr.Location = new System.Drawing.Point(148, 61);
            this.mRemotePortExpr.Name = "mRemotePortExpr";
            this.mRemotePortExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mRemotePortExpr.OcxState")));
            this.mRemotePortExpr.Size = new System.Drawing.Size(247, 19);
            this.mRemotePortExpr.TabIndex = 1;
            // 
            // mPasswordExpr
            // 
            this.mPasswordExpr.CommandDescription = "CHANGE_REMOTE_PASSWORD";
            this.mPasswordExpr.DisplayString = "";
            this.mPasswordExpr.Location = new System.Drawing.Point(148, 86);
            this.mPasswordExpr.Name = "mPasswordExpr";
            this.mPasswordExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mPasswordExpr.OcxState")));
            this.mPasswordExpr.Size = new System.Drawing.Size(247, 19);
            this.mPasswordExpr.TabIndex = 3;
            // 
            // mPasswordByExprCheckBox
            // 
            this.mPasswordByExprCheckBox.CommandDescription = "CHANGE_PASSWORD_OPTION";
            this.mPasswordByExprCheckBox.Location = new System.Drawing.Point(148, 113);
            this.mPasswordByExprCheckBox.Name = "mPasswordByExprCheckBox";
            this.mPasswordByExprCheckBox.Size = new System.Drawing.Size(184, 17);
            this.mPasswordByExprCheckBox.TabIndex = 4;
            this.mPasswordByExprCheckBox.Text = "PASSWORD_BY_EXPRESSION";
            this.mPasswordByExprCheckBox.UseVisualStyleBackColor = true;
            this.mPasswordByExprCheckBox.CommittedValue += new System.EventHandler(this.mPasswordByExprCheckBox_CommittedValue);
            // 
            // mPortLabel
            // 
            this.mPortLabel.Location = new System.Drawing.Point(6, 64);
            this.mPortLabel.Name = "mPortLabel";
            this.mPortLabel.Size = new System.Drawing.Size(89, 13);
            this.mPortLabel.TabIndex = 4;
            this.mPortLabel.Text = "REMOTE_PORT";
            // 
            // mPasswordLabel
            // 
            this.mPasswordLabel.Location = new System.Drawing.Point(6, 90);
            this.mPasswordLabel.Name = "mPasswordLabel";
            this.mPasswordLabel.Size = new System.Drawing.Size(122, 13);
            this.mPasswordLabel.TabIndex = 4;
            this.mPasswordLabel.Text = "REMOTE_PASSWORD";
            // 
            // mPasswordTextBox
            // 
            this.mPasswordTextBox.CommandDescription = "CHANGE_REMOTE_PASSWORD";
            this.mPasswordTextBox.DisplayString = "";
            this.mPasswordTextBox.Location = new System.Drawing.Point(148, 86);
            this.mPasswordTextBox.MaxLength = 0;
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.Size = new System.Drawing.Size(208, 20);
            this.mPasswordTextBox.TabIndex = 2;
            this.mPasswordTextBox.UseSystemPasswordChar = true;
            this.mPasswordTextBox.Visible = false;
            // 
            // mPasswordTextBoxContainer
            // 
            this.mPasswordTextBoxContainer.Location = new System.Drawing.Point(148, 86);
            this.mPasswordTextBoxContainer.Name = "mPasswordTextBoxContainer";
            this.mPasswordTextBoxContainer.Size = new System.Drawing.Size(208, 20);
            this.mPasswordTextBoxContainer.TabIndex = 2;
            this.mPasswordTextBoxContainer.Visible = false;
            this.mPasswordTextBoxContainer.ChildControl = this.mPasswordTextBox;
            // 
            // mRemoteHost
            // 
            this.mRemoteHost.BackColor = System.Drawing.Color.Transparent;
            this.mRemoteHost.Location = new System.Drawing.Point(144, 5);
            this.mRemoteHost.Name = "mRemoteHost";
            this.mRemoteHost.Size = new System.Drawing.Size(255, 50);
            this.mRemoteHost.TabIndex = 0;
            // 
            // mRemoteHostLabel
            // 
            this.mRemoteHostLabel.Location = new System.Drawing.Point(6, 12);
            this.mRemoteHostLabel.Name = "mRemoteHostLabel";
            this.mRemoteHostLabel.Size = new System.Drawing.Size(89, 13);
            this.mRemoteHostLabel.TabIndex = 4;
            this.mRemoteHostLabel.Text = "REMOTE_HOST";
            // 
            // mRemoteGroupBox
            // 
            this.mRemoteGroupBox.Controls.Add(this.mRemotePanel);
            this.mRemoteGroupBox.Location = new System.Drawing.Point(4, 4);
            this.mRemoteGroupBox.Name = "mRemoteGroupBox";
            this.mRemoteGroupBox.Size = new System.Drawing.Size(413, 164);
            this.mRemoteGroupBox.TabIndex = 1;
            this.mRemoteGroupBox.TabStop = false;
            // 
            // mRemotePanel
            // 
            this.mRemotePanel.Controls.Add(this.mRemotePortExpr);
            this.mRemotePanel.Controls.Add(this.mPasswordTextBoxContainer);
            this.mRemotePanel.Controls.Add(this.mRemoteHost);
            this.mRemotePanel.Controls.Add(this.mPasswordByExprCheckBox);
            this.mRemotePanel.Controls.Add(this.mPasswordLabel);
            this.mRemotePanel.Controls.Add(this.mPasswordExpr);
            this.mRemotePanel.Controls.Add(this.mRemoteHostLabel);
            this.mRemotePanel.Controls.Add(this.mPortLabel);
            this.mRemotePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mRemotePanel.Location = new System.Drawing.Point(3, 16);
            this.mRemotePanel.Name = "mRemotePanel";
            this.mRemotePanel.Size = new System.Drawing.Size(407, 145);
            this.mRemotePanel.TabIndex = 6;
            // 
            // CallExecutableRemoteSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRemoteCallCheckBox);
            this.Controls.Add(this.mRemoteGroupBox);
            this.Name = "CallExecutableRemoteSettingsDialog";
            this.ResourceStringCategory = "CALL_EXECUTABLE_STEP_TYPE";
            this.Size = new System.Drawing.Size(421, 172);
            ((System.ComponentModel.ISupportInitialize)(this.mRemotePortExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPasswordExpr)).EndInit();
            this.mRemoteGroupBox.ResumeLayout(false);
            this.mRemotePanel.ResumeLayout(false);
            this.mRemotePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Clean up

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #endregion

        #region IHelpSupport Members

        /// <summary>
        /// The enable state is updated at once, and then the owning settings panel reloads its
        /// contents.
        /// </summary>
        private void mRemoteCallCheckBox_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateEnable();
            StepSettingsForm.OwningSettingsPanel.RefreshContents();

        }

        /// <summary>
        /// Changing the password mode clears both password controls, so a value typed in one mode
        /// is not carried into the other. Only the visibility of the two boxes is then switched.
        /// </summary>
        private void mPasswordByExprCheckBox_CommittedValue(object sender, System.EventArgs e)
        {
            mPasswordExpr.SetControlValue("");
            mPasswordTextBox.SetControlValue("");
            UpdateVisibility();
        }


        /// <summary>
        /// Returns a string containing the path name and query string to the HTML help file
        /// </summary>
        public string HelpFilePath { get { return ""; } }

        /// <summary>
        /// Returns an ID that is unique to the page within the HTML help file
        /// </summary>
        public int HelpID { get { return 9192; } }

        #endregion

        #region Helpers

        /// <summary>
        /// Only CheckState.Checked enables the settings. Unchecked and Indeterminate both disable
        /// the panel and each control directly inside it.
        /// </summary>
        private void UpdateEnable()
        {
            bool enabled = mRemoteCallCheckBox.CheckState == CheckState.Checked;

            mRemotePanel.Enabled = enabled;
            foreach (Control innerControl in mRemotePanel.Controls)
            {
                innerControl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Exactly one password input is visible at a time. Any state other than Checked,
        /// Indeterminate included, shows the literal password box.
        /// </summary>
        private void UpdateVisibility()
        {
            mPasswordExpr.Visible = mPasswordByExprCheckBox.CheckState == CheckState.Checked;
            mPasswordTextBox.Visible = !(mPasswordByExprCheckBox.CheckState == CheckState.Checked);
        }



        #endregion
    }
}

/*
 * Edits a step that checks a remote system: host name, whether the host is given by expression,
 * port number, timeout and a server-ready expression. Initialize binds each control to a named
 * step property. RefreshContents points the two expression editors at the current edit context,
 * reloads every control's value and then calls UpdateCtrls. The checkbox switches the host field
 * between plain text with a browse button and an expression with no browse button. The browse
 * button opens a computer-browser dialog and writes the chosen name back into the host field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.TSUtils.AxHostUtil;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class NI_LV_CheckSystemStatusSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mHostNameExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mHostByExprCheckBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel2;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mPortNumberEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mPortNumberEditContainer;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mTimeoutEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mTimeoutEditContainer;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel3;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mServerReadyExprEdit;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mServerReadyLabel;
        #region ToolStrip Custom Button IDs
        /// <summary>
        /// ID of the browse button on the host field. SetCustomIcon, Buttons.GetItem and the
        /// e.btn.Kind check all use it, so all three must keep the same value.
        /// </summary>
        private const int ID_BROWSE_FOR_COMPUTER = 1000;
        #endregion

        #region NI_LV_CheckSystemStatusSettingsPanel

        public NI_LV_CheckSystemStatusSettingsPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Running Control Initialization
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose; components is null when
            // the designer created nothing that needs disposal.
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
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - don't edit
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NationalInstruments.TestStand.StepTypeControls.NI_LV_CheckSystemStatusSettingsPanel));
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mTimeoutEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mTimeoutEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mPortNumberEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mPortNumberEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mHostByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mHostNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mServerReadyLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mServerReadyExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.tsGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHostNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerReadyExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsGroupBox1.Controls.Add(this.mTimeoutEditContainer);
            this.tsGroupBox1.Controls.Add(this.tsLabel3);
            this.tsGroupBox1.Controls.Add(this.mPortNumberEditContainer);
            this.tsGroupBox1.Controls.Add(this.tsLabel2);
            this.tsGroupBox1.Controls.Add(this.mHostByExprCheckBox);
            this.tsGroupBox1.Controls.Add(this.mHostNameExprEdit);
            this.tsGroupBox1.Controls.Add(this.tsLabel1);
            this.tsGroupBox1.Location = new System.Drawing.Point(13, 8);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(722, 107);
            this.tsGroupBox1.TabIndex = 0;
            this.tsGroupBox1.TabStop = false;
            this.tsGroupBox1.Text = "REMOTE_SYSTEM_DECO_LABEL";
            // 
            // mTimeoutEdit
            // 
            this.mTimeoutEdit.CommandDescription = "EDIT_TIMEOUT";
            this.mTimeoutEdit.DisplayString = "";
            this.mTimeoutEdit.Label = this.tsLabel3;
            this.mTimeoutEdit.Location = new System.Drawing.Point(408, 80);
            this.mTimeoutEdit.MaxLength = 0;
            this.mTimeoutEdit.Name = "mTimeoutEdit";
            this.mTimeoutEdit.Numeric = true;
            this.mTimeoutEdit.NumericType = NationalInstruments.TestStand.SeqEdit.Support.NumericType.DBL;
            this.mTimeoutEdit.Size = new System.Drawing.Size(88, 20);
            this.mTimeoutEdit.TabIndex = 6;
            // 
            // mTimeoutEditContainer
            // 
            this.mTimeoutEditContainer.ChildControl = this.mTimeoutEdit;
            this.mTimeoutEditContainer.Location = new System.Drawing.Point(408, 80);
            this.mTimeoutEditContainer.Name = "mTimeoutEditContainer";
            this.mTimeoutEditContainer.Size = new System.Drawing.Size(88, 20);
            this.mTimeoutEditContainer.TabIndex = 6;
            // 
            // tsLabel3
            // 
            this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel3.Location = new System.Drawing.Point(307, 83);
            this.tsLabel3.Name = "tsLabel3";
            this.tsLabel3.Size = new System.Drawing.Size(95, 13);
            this.tsLabel3.TabIndex = 5;
            this.tsLabel3.Text = "TIMEOUT_LABEL";
            // 
            // mPortNumberEdit
            // 
            this.mPortNumberEdit.CommandDescription = "EDIT_PORT_NUMBER";
            this.mPortNumberEdit.DisplayString = "";
            this.mPortNumberEdit.Label = this.tsLabel2;
            this.mPortNumberEdit.Location = new System.Drawing.Point(144, 80);
            this.mPortNumberEdit.MaxLength = 0;
            this.mPortNumberEdit.Name = "mPortNumberEdit";
            this.mPortNumberEdit.Numeric = true;
            this.mPortNumberEdit.NumericType = NationalInstruments.TestStand.SeqEdit.Support.NumericType.DBL;
            this.mPortNumberEdit.Size = new System.Drawing.Size(88, 20);
            this.mPortNumberEdit.TabIndex = 4;
            // 
            // mPortNumberEditContainer
            // 
            this.mPortNumberEditContainer.ChildControl = this.mPortNumberEdit;
            this.mPortNumberEditContainer.Location = new System.Drawing.Point(144, 80);
            this.mPortNumberEditContainer.Name = "mPortNumberEditContainer";
            this.mPortNumberEditContainer.Size = new System.Drawing.Size(88, 20);
            this.mPortNumberEditContainer.TabIndex = 4;
            // 
            // tsLabel2
            // 
            this.tsLabel2.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel2.Location = new System.Drawing.Point(9, 83);
            this.tsLabel2.Name = "tsLabel2";
            this.tsLabel2.Size = new System.Drawing.Size(129, 13);
            this.tsLabel2.TabIndex = 3;
            this.tsLabel2.Text = "PORT_NUMBER_LABEL";
            // 
            // mHostByExprCheckBox
            // 
            this.mHostByExprCheckBox.CommandDescription = "CHANGE_SPECIFY_HOST_BY_EXPRESSION";
            this.mHostByExprCheckBox.Location = new System.Drawing.Point(144, 53);
            this.mHostByExprCheckBox.Name = "mHostByExprCheckBox";
            this.mHostByExprCheckBox.Size = new System.Drawing.Size(201, 17);
            this.mHostByExprCheckBox.TabIndex = 2;
            this.mHostByExprCheckBox.Text = "SPECIFY_HOST_BY_EXPRESSION";
            this.mHostByExprCheckBox.UseVisualStyleBackColor = true;
            this.mHostByExprCheckBox.CommittedValue += new System.EventHandler(this.mHostByExprCheckBox_CommittedValue);
            // 
            // mHostNameExprEdit
            // 
            this.mHostNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mHostNameExprEdit.CommandDescription = "EDIT_HOSTNAME";
            this.mHostNameExprEdit.Label = this.tsLabel1;
            this.mHostNameExprEdit.Location = new System.Drawing.Point(144, 19);
            this.mHostNameExprEdit.Name = "mHostNameExprEdit";
            this.mHostNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mHostNameExprEdit.OcxState")));
            this.mHostNameExprEdit.Size = new System.Drawing.Size(562, 19);
            this.mHostNameExprEdit.TabIndex = 1;
            this.mHostNameExprEdit.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mHostNameExprEdit_ButtonClick);
            // 
            // tsLabel1
            // 
            this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel1.Location = new System.Drawing.Point(9, 25);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(68, 13);
            this.tsLabel1.TabIndex = 0;
            this.tsLabel1.Text = "HOSTNAME";
            // 
            // mServerReadyLabel
            // 
            this.mServerReadyLabel.BackColor = System.Drawing.Color.Transparent;
            this.mServerReadyLabel.Location = new System.Drawing.Point(10, 127);
            this.mServerReadyLabel.Name = "mServerReadyLabel";
            this.mServerReadyLabel.Size = new System.Drawing.Size(132, 13);
            this.mServerReadyLabel.TabIndex = 7;
            this.mServerReadyLabel.Text = "SERVER_CHECK_LABEL";
            // 
            // mServerReadyExprEdit
            // 
            this.mServerReadyExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mServerReadyExprEdit.CommandDescription = "EDIT_SERVER_READY_EXPRESSION";
            this.mServerReadyExprEdit.Label = this.mServerReadyLabel;
            this.mServerReadyExprEdit.Location = new System.Drawing.Point(302, 127);
            this.mServerReadyExprEdit.Name = "mServerReadyExprEdit";
            this.mServerReadyExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mServerReadyExprEdit.OcxState")));
            this.mServerReadyExprEdit.Size = new System.Drawing.Size(417, 19);
            this.mServerReadyExprEdit.TabIndex = 8;
            // 
            // NI_LV_CheckSystemStatusSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.AutoScrollMinSize = new System.Drawing.Size(695, 0);
            this.Controls.Add(this.mServerReadyExprEdit);
            this.Controls.Add(this.mServerReadyLabel);
            this.Controls.Add(this.tsGroupBox1);
            this.Name = "NI_LV_CheckSystemStatusSettingsPanel";
            this.ResourceStringCategory = "NI_LV_CHECKSYSTEMSTATUS_STEP_TYPE";
            this.tsGroupBox1.ResumeLayout(false);
            this.tsGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mHostNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerReadyExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        #endregion
        #region Override methods of StepTypeSettingsPanel

        /// <summary>
        /// Each lookup name picks the step property that its control reads and writes, so a name
        /// here must match a property on the step.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.mHostNameExprEdit.PropertySpecifier =
                  PropertyObjectCollectionBase.GetPropertySpecifier("RemoteHost");
            // Adds the browse button under ID_BROWSE_FOR_COMPUTER; UpdateCtrls later finds the
            // same button by that ID to show or hide it.
            mHostNameExprEdit.SetCustomIcon("NI_SequenceEditor\\StepSettings\\ni_hostbrowse.ico", ID_BROWSE_FOR_COMPUTER);

            this.mHostByExprCheckBox.PropertySpecifier =
                   PropertyObjectCollectionBase.GetPropertySpecifier("RemoteHostByExpr");

            this.mPortNumberEdit.PropertySpecifier =
                  PropertyObjectCollectionBase.GetPropertySpecifier("PortNumber");

            this.mTimeoutEdit.PropertySpecifier =
                  PropertyObjectCollectionBase.GetPropertySpecifier("Timeout");

            this.mServerReadyExprEdit.PropertySpecifier =
                 PropertyObjectCollectionBase.GetPropertySpecifier("ServerCheckExpr");
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The cast uses 'as', so an edit context that is not a PropertyObject leaves both
            // expression editors with a null Context.
            PropertyObject editObject = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mHostNameExprEdit.Context = editObject;
            this.mServerReadyExprEdit.Context = editObject;
            this.mHostNameExprEdit.RefreshControlValue();
            this.mHostByExprCheckBox.RefreshControlValue();
            this.mPortNumberEdit.RefreshControlValue();
            this.mTimeoutEdit.RefreshControlValue();
            this.mServerReadyExprEdit.RefreshControlValue();
            // Runs after the checkbox has reloaded, so the browse button and text type follow the
            // current step's value rather than the previous one.
            this.UpdateCtrls();

        }
        /// <summary>
        /// Registers all five bound controls, so each of them can be reached through the base
        /// class's goto-location handling.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            base.RegisterControlForGotoLocation(this.mHostNameExprEdit);
            base.RegisterControlForGotoLocation(this.mHostByExprCheckBox);
            base.RegisterControlForGotoLocation(this.mPortNumberEdit);
            base.RegisterControlForGotoLocation(this.mTimeoutEdit);
            base.RegisterControlForGotoLocation(this.mServerReadyExprEdit);
        }

        #endregion

        /// <summary>
        /// If the checkbox is checked, the host text is treated as an expression and the browse
        /// button is hidden. If it is unchecked, the host text is plain text and the browse button
        /// is shown.
        /// </summary>
        private void UpdateCtrls()
        {
            bool specifyExpr = mHostByExprCheckBox.Checked;
            mHostNameExprEdit.Buttons.GetItem(ID_BROWSE_FOR_COMPUTER, SpecifyExpressionEditButton.Standard).Visible = !specifyExpr;
            mHostNameExprEdit.TextType = specifyExpr ? TextTypes.Expression : TextTypes.Normal;
        }

        private void mHostNameExprEdit_ButtonClick(object sender, _ExpressionEditEvents_ButtonClickEvent e)
        {
            // Other buttons on the editor are ignored here.
            if (e.btn.Kind == ID_BROWSE_FOR_COMPUTER)
            {
                // The dialog opens with the current host text. The field changes only when the
                // dialog returns true, so a cancelled dialog leaves the value as it was.
                string computerName = mHostNameExprEdit.Text;
                if (MiscUtil.DisplayBrowserForComputerDialog(this, ref computerName))
                    mHostNameExprEdit.SetControlValue(computerName);
            }
        }  

        #region IHelpSupport Members

        /// <summary>
        /// Gets the help file path used by the F1 command if available.
        /// </summary>
        public string HelpFilePath
        {
            // An empty path means no separate help file is named here.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the help topic ID for html help or 0 to use the help file index default topic, used
        /// by the F1 command if available.
        /// </summary>
        public int HelpID
        {
            get { return 9205; }
        }
        #endregion

        /// <summary>
        /// Reapplies the host-field mode whenever the checkbox commits a new value, so the field
        /// stays in step with the checkbox between refreshes.
        /// </summary>
        private void mHostByExprCheckBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateCtrls();
        }
    }
}

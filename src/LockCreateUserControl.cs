/*
 * Provides the settings control for the Create operation of a lock step. It edits a lock name
 * expression, an already-exists expression and a lifetime choice, plus a reference expression that
 * appears only for the object-reference lifetime. Initialize must run first: it stores the parent
 * panel, fills the lifetime combo box and binds each editor to its step property. RefreshContents
 * then loads the values for a step context. Committing a combo box value re-evaluates which
 * lifetime controls are shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class LockCreateUserControl : System.Windows.Forms.UserControl
    {
        private StepSettingsPanel mParentPanel = null;


        /// <summary>
        /// The numbers are what the Lifetime property stores and what the combo box items carry as
        /// doubles. They do not follow declaration order: SameAsExecution is 3 and
        /// UseObjectReference is 2. Existing members must keep these numbers.
        /// </summary>
        public enum LifetimeOptions
        {
            SameAsSequence = 0,
            SameAsThread = 1,
            SameAsExecution = 3,
            UseObjectReference = 2
        }
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLifetimeExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mLifetimeComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLifetimeLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mAlreadyExistsExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLockNameExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLockNameLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mAlreadyExistsLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mObjRefLabel;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both properties read through mParentPanel, so they can only be used once Initialize has
        /// stored a panel.
        /// </summary>
        private NationalInstruments.TestStand.Interop.API.Engine Engine { get { return mParentPanel.Engine; } }
        private ITranslator Translator
        { get { return mParentPanel.Translator; } }

        public NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox LockNameExprEdit
        {
            get { return mLockNameExprEdit; }

        }

        public LockCreateUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockCreateUserControl));
            this.mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mAlreadyExistsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mAlreadyExistsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mLockNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLockNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 111);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mLifetimeExprEdit.TabIndex = 4;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mLifetimeComboBox
            // 
            this.mLifetimeComboBox.CommandDescription = "SELECT_LIFETIME";
            this.mLifetimeComboBox.Label = this.mLifetimeLabel;
            this.mLifetimeComboBox.Location = new System.Drawing.Point(278, 86);
            this.mLifetimeComboBox.Name = "mLifetimeComboBox";
            this.mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            this.mLifetimeComboBox.Size = new System.Drawing.Size(200, 19);
            this.mLifetimeComboBox.TabIndex = 3;
            this.mLifetimeComboBox.CommittedValue += new System.EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            this.mLifetimeLabel.AutoSize = false;
            this.mLifetimeLabel.Location = new System.Drawing.Point(12, 86);
            this.mLifetimeLabel.Name = "mLifetimeLabel";
            this.mLifetimeLabel.Size = new System.Drawing.Size(260, 19);
            this.mLifetimeLabel.TabIndex = 4;
            this.mLifetimeLabel.Text = "LIFETIME";
            // 
            // mAlreadyExistsExprEdit
            // 
            this.mAlreadyExistsExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mAlreadyExistsExprEdit.CommandDescription = "EDIT_ALREADY_EXISTS";
            this.mAlreadyExistsExprEdit.DisplayString = "";
            this.mAlreadyExistsExprEdit.Label = this.mAlreadyExistsLabel;
            this.mAlreadyExistsExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mAlreadyExistsExprEdit.Name = "mAlreadyExistsExprEdit";
            this.mAlreadyExistsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAlreadyExistsExprEdit.OcxState")));
            this.mAlreadyExistsExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mAlreadyExistsExprEdit.TabIndex = 2;
            // 
            // mAlreadyExistsLabel
            // 
            this.mAlreadyExistsLabel.AutoSize = false;
            this.mAlreadyExistsLabel.Location = new System.Drawing.Point(12, 54);
            this.mAlreadyExistsLabel.Name = "mAlreadyExistsLabel";
            this.mAlreadyExistsLabel.Size = new System.Drawing.Size(260, 36);
            this.mAlreadyExistsLabel.TabIndex = 2;
            this.mAlreadyExistsLabel.Text = "ALREADY_EXISTS";
            // 
            // mLockNameExprEdit
            // 
            this.mLockNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.mLockNameExprEdit.CommandDescription = "EDIT_LOCK_NAME";
            this.mLockNameExprEdit.DisplayString = "";
            this.mLockNameExprEdit.Label = this.mLockNameLabel;
            this.mLockNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mLockNameExprEdit.Name = "mLockNameExprEdit";
            this.mLockNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLockNameExprEdit.OcxState")));
            this.mLockNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mLockNameExprEdit.TabIndex = 1;
            // 
            // mLockNameLabel
            // 
            this.mLockNameLabel.AutoSize = false;
            this.mLockNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mLockNameLabel.Name = "mLockNameLabel";
            this.mLockNameLabel.Size = new System.Drawing.Size(260, 32);
            this.mLockNameLabel.TabIndex = 0;
            this.mLockNameLabel.Text = "LOCK_NAME_EXPRESSION";
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 111);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(260, 19);
            this.mObjRefLabel.TabIndex = 5;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
            // 
            // LockCreateUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mLifetimeExprEdit);
            this.Controls.Add(this.mLifetimeComboBox);
            this.Controls.Add(this.mLifetimeLabel);
            this.Controls.Add(this.mAlreadyExistsExprEdit);
            this.Controls.Add(this.mLockNameExprEdit);
            this.Controls.Add(this.mLockNameLabel);
            this.Controls.Add(this.mAlreadyExistsLabel);
            this.DoubleBuffered = true;
            this.Name = "LockCreateUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Stores the parent panel before anything reads Translator through it. It then binds each
        /// editor to its step property and sets the value type that editor must evaluate to.
        /// </summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Populate the Lifetime combo box.
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)LifetimeOptions.SameAsSequence);
            // Items are added in display order, each carrying its enum value as a double; for
            // example, SAME_EXEC carries 3.0 even though it is listed third.
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)LifetimeOptions.SameAsExecution);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)LifetimeOptions.UseObjectReference);
            mLifetimeComboBox.Localize("LOCK_STEP_TYPE");

            mLockNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mAlreadyExistsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
            // The combo box maps the Lifetime property through LifetimeOptions and is given
            // SameAsExecution (3) as its default value.
            mLifetimeComboBox.PropertySpecifier = new LockSettingsPanel.ComboBoxPropertySpecifier(
                "Lifetime", Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsExecution);
            mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");

            // The lock name must evaluate to a string, the lifetime expression to a reference and
            // the already-exists expression to a Boolean.
            mLockNameExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_String;
            mLockNameExprEdit.ErrorCheck = ErrorCheck.SynchronousOnValid;

            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = ErrorCheck.SynchronousOnValid;

            mAlreadyExistsExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Boolean;
            mAlreadyExistsExprEdit.ErrorCheck = ErrorCheck.SynchronousOnValid;
        }

        /// <summary>
        /// Points the three expression editors at the step context and reloads every editor.
        /// Visibility is updated last because it reads the combo box value that RefreshControlValue
        /// has just loaded.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            mLockNameExprEdit.Context = context;
            mAlreadyExistsExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;

            mLockNameExprEdit.RefreshControlValue();
            mAlreadyExistsExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();
            UpdateLifetimeVisibility();
        }

        private void mLifetimeComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeVisibility();
        }

        /// <summary>
        /// Shows the reference editor only when the combo box holds UseObjectReference. A null
        /// selection, or one whose text equals the translated UNKNOWN_VALUE, hides it. Otherwise
        /// the stored double is cast to int and then to the enum, so 2.0 shows the editor and 3.0
        /// hides it.
        /// </summary>
        private void UpdateLifetimeVisibility()
        {
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                string selectionName = mLifetimeComboBox.SelectedItemValue.ToString();
                if (selectionName == Translator.Translate("UNKNOWN_VALUE"))
                    mLifetimeExprEdit.Visible = false;
                else
                    mLifetimeExprEdit.Visible = ((LifetimeOptions)(int)(double)mLifetimeComboBox.SelectedItemValue == LifetimeOptions.UseObjectReference);
            }
            else
                mLifetimeExprEdit.Visible = false;

            // The object-reference label always follows the editor's visibility.
            mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
        }

        /// <summary>
        /// Registers all four editors with the parent panel, each gated by CanGotoCreate.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(this.mLifetimeComboBox, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(this.mLifetimeExprEdit, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(this.mLockNameExprEdit, CanGotoCreate);
            mParentPanel.RegisterControlForGotoLocation(this.mAlreadyExistsExprEdit, CanGotoCreate);
        }

        /// <summary>
        /// Reads Operation across the selected steps. If the value cannot be read the result is
        /// false; otherwise it is true only when the value cast to int equals LockOptions.Create.
        /// </summary>
        private bool CanGotoCreate(StepCollection selectedSteps)
        {
            IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor("Operation");
            double operation;
            return (accessor.TryGetValue(out operation) && (int)operation == (int)LockSettingsPanel.LockOptions.Create);
        }

    }
}

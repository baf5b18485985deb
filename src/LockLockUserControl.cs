/*
 * Edits the settings of a lock step's Lock operation: a lock name or reference expression, a
 * create-if-missing check box, a lifetime choice with an optional object reference expression, and
 * timeout settings. Initialize must run first, because it stores the parent panel that
 * translation, goto registration and the visibility logic all read, and it binds each control to a
 * step property. RefreshContents then sets the expression contexts, reloads every bound value and
 * decides whether the object reference box shows; a committed lifetime change makes that decision
 * again.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class LockLockUserControl : UserControl
    {
        /// <summary>
        /// The members are stored in the combo box as doubles: SameAsSequence 0, SameAsThread 1,
        /// UseObjectReference 2, so reordering them changes which stored value picks which option.
        /// </summary>
        public enum LifetimeOptions
        {
            SameAsSequence,
            SameAsThread,
            UseObjectReference,
        }

        /// <summary>
        /// Null until Initialize runs; the Engine and Translator properties and goto registration
        /// all read through it.
        /// </summary>
        private StepSettingsPanel mParentPanel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLockNameExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLockNameLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLifetimeExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mCreateCheckBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLifetimeLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mLifetimeComboBox;
        private TimeoutControl mTimeoutControl;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mObjRefLabel;
        private System.ComponentModel.Container components;

        private NationalInstruments.TestStand.Interop.API.Engine Engine
        {
			get { return mParentPanel.Engine; }
		}
        private ITranslator Translator
        {
            get { return this.mParentPanel.Translator; }
        }

        public TSExprTextBox LockNameExprEdit
        {
            get
            {
                return this.mLockNameExprEdit;
            }
        }

        public LockLockUserControl()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout; the lifetime expression box and its OBJ_REF label start hidden and only
        /// UpdateLifetimeVisibility shows them, and CommittedValue on the lifetime combo box is the
        /// only event wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockLockUserControl));
            this.mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mCreateCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mLockNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLockNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTimeoutControl = new NationalInstruments.TestStand.StepTypeControls.TimeoutControl();
            this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLifetimeComboBox
            // 
            this.mLifetimeComboBox.CommandDescription = "SELECT_OPER_LIFETIME";
            this.mLifetimeComboBox.Label = this.mLifetimeLabel;
            this.mLifetimeComboBox.Location = new System.Drawing.Point(278, 86);
            this.mLifetimeComboBox.Name = "mLifetimeComboBox";
            this.mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            this.mLifetimeComboBox.Size = new System.Drawing.Size(200, 19);
            this.mLifetimeComboBox.TabIndex = 4;
            this.mLifetimeComboBox.CommittedValue += new System.EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            this.mLifetimeLabel.AutoSize = false;
            this.mLifetimeLabel.Location = new System.Drawing.Point(12, 86);
            this.mLifetimeLabel.Name = "mLifetimeLabel";
            this.mLifetimeLabel.Size = new System.Drawing.Size(260, 19);
            this.mLifetimeLabel.TabIndex = 3;
            this.mLifetimeLabel.Text = "OPERATION_LIFETIME";
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_OPER_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 111);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mLifetimeExprEdit.TabIndex = 5;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mCreateCheckBox
            // 
            this.mCreateCheckBox.CommandDescription = "COMMAND_CREATE_LOCK";
            this.mCreateCheckBox.Location = new System.Drawing.Point(278, 47);
            this.mCreateCheckBox.Name = "mCreateCheckBox";
            this.mCreateCheckBox.Size = new System.Drawing.Size(103, 17);
            this.mCreateCheckBox.TabIndex = 2;
            this.mCreateCheckBox.Text = "CREATE_LOCK";
            this.mCreateCheckBox.UseVisualStyleBackColor = true;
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
            this.mLockNameLabel.Size = new System.Drawing.Size(260, 42);
            this.mLockNameLabel.TabIndex = 0;
            this.mLockNameLabel.Text = "LOCK_NAME_REF_ARRAY_EXPRESSION";
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 143);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 6;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 111);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(260, 19);
            this.mObjRefLabel.TabIndex = 7;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
            // 
            // LockLockUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mLifetimeComboBox);
            this.Controls.Add(this.mLifetimeExprEdit);
            this.Controls.Add(this.mCreateCheckBox);
            this.Controls.Add(this.mLifetimeLabel);
            this.Controls.Add(this.mLockNameExprEdit);
            this.Controls.Add(this.mLockNameLabel);
            this.DoubleBuffered = true;
            this.Name = "LockLockUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public void Initialize(StepSettingsPanel parentPanel)
        {
            this.mParentPanel = parentPanel;

            // lifetime options
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)LifetimeOptions.SameAsSequence);
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)LifetimeOptions.UseObjectReference);
            // Runs after the three inserts and after mParentPanel is set, since it reads the
            // panel's resource string category.
            mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);

            //Set up the binding information for the controls
            mLockNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            // Unlike the plain specifiers used for the other controls, lifetime gets a combo-box
            // specifier given the translator, the LifetimeOptions type and SameAsSequence (0) as
            // its default value.
            mLifetimeComboBox.PropertySpecifier = new LockSettingsPanel.ComboBoxPropertySpecifier("LockLifetime", this.Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsSequence);
            mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");
            mCreateCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CreateIfDoesNotExist");

            mTimeoutControl.Initialize(
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"),
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"),
                PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            // The two flag values are ORed into one mask (780), which the next line makes the box
            // check the expression against.
            mLockNameExprEdit.RequiredTypes = 12 | 768;    // STRING/ARRAY and OBJECT
            mLockNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ECCheckRequiredTypes;

            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ECCheckRequiredTypes;
        }
        /// <summary>
        /// Needs Initialize first; all seven editing controls, three of them inside the timeout
        /// control, share CanGotoLock, so none applies to steps set to another operation.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(
                mTimeoutControl.TimeoutEnabledCheckBox, CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mTimeoutControl.TimeoutErrorCheckBox, CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mTimeoutControl.TimeoutExprEdit, CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mLifetimeComboBox,CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mLifetimeExprEdit,CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mLockNameExprEdit,CanGotoLock);
            mParentPanel.RegisterControlForGotoLocation(
                mCreateCheckBox,CanGotoLock);
        }
        //Check which step properties the corresponding control will edit.
        // Return true if the control is valid for all of the selected steps
        private bool CanGotoLock(NationalInstruments.TestStand.SeqEdit.Support.StepCollection selectedSteps)
        {
            //Goto location applies only to the lock operation.
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
            double operation;
            // If the accessor cannot supply a value the result is false; otherwise Convert.ToInt32
            // rounds the double, and it must equal LockOptions.Lock.
            return operationAccessor.TryGetValue(out operation) && Convert.ToInt32(operation) == (int)LockSettingsPanel.LockOptions.Lock;
        }
        ///<summary>
        /// Shows or hides the object ref text box
        ///</summary>
        private void UpdateLifetimeVisibility()
        {
            // Null means no selection and hides the box; the UNKNOWN_VALUE text test comes before
            // Convert.ToInt32, which would throw FormatException on a non-numeric string. Example:
            // 2.0 converts to 2, equal to UseObjectReference, so the box shows; 1.0 hides it.
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                if (mLifetimeComboBox.SelectedItemValue.ToString()
                    == Translator.Translate("UNKNOWN_VALUE"))
                    mLifetimeExprEdit.Visible = false;
                else
                    mLifetimeExprEdit.Visible = Convert.ToInt32(mLifetimeComboBox.SelectedItemValue) == (int)LifetimeOptions.UseObjectReference;
            }
            else
                mLifetimeExprEdit.Visible = false;

            // The label mirrors the box, so both appear and disappear together.
            mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
        }
        /// <summary>
        /// Contexts are set before the refreshes so that the expressions load against the new
        /// context, and visibility is updated last because it reads the combo value the refresh
        /// just loaded.
        /// </summary>
        public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
        {
            //Reset the expression context on the ExpressionEdit control
            mLockNameExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;
            //Refresh the property bindings
            mLockNameExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();
            mCreateCheckBox.RefreshControlValue();
            mTimeoutControl.RefreshContents(context);
            //Update the visible state of controls based on the current lifetime
            UpdateLifetimeVisibility();
        }
        /// <summary>
        /// Keeps the object reference box in step with a lifetime the user commits between
        /// refreshes; this needs Initialize first because the translator is read.
        /// </summary>
        private void mLifetimeComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeVisibility();
        }
    }
}

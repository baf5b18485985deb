/*
 * Builds the settings panel for an enqueue step. It holds a queue-name expression, a new-element
 * expression, an insert-location combo, a store-by-reference checkbox, an if-full combo and a
 * timeout group. Initialize must run first, since it stores the parent panel that Translator and
 * goto registration read, then fills the combos and binds each control to a step property by name.
 * RefreshContents reloads every control and recomputes whether the timeout group is enabled. The
 * same recompute runs whenever the if-full combo commits a value, so only the Wait choice leaves
 * the timeout editable.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class QueueEnqueueUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by Initialize; Translator, goto registration and the timeout update all
        /// dereference it, so calling them before Initialize throws a NullReferenceException.
        /// </summary>
        private StepSettingsPanel mParentPanel;

        #region Properties for getting objects

        private Engine Engine
        {
            get { return mParentPanel.Engine; }
        }

        private ITranslator Translator
        {
            get { return mParentPanel.Translator; }
        }

        #endregion

        #region Properties for external access

        public TSExprTextBox QueueNameExprEdit
        {
            get { return mQueueNameExprEdit; }
        }

        #endregion

        /// <summary>
        /// Members keep their default values 0 to 3 and are stored in the if-full combo as doubles.
        /// UpdateTimeoutControlState casts the selected double back to int to compare it against
        /// Wait.
        /// </summary>
        public enum FullQueueComboValues
        {
            Wait,
            DiscardFront,
            DiscardBack,
            DontEnqueue
        }

        #region Windows Form Designer generated code

        public QueueEnqueueUserControl()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        //UserControl overrides dispose to clean up the component list.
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

        private System.ComponentModel.Container components = null;

        private TSExprTextBox mQueueNameExprEdit;
        private TSLabel mQueueNameLabel;
        private TimeoutControl mTimeoutControl;
        private TSLabel mNewElementLabel;
        private TSExprTextBox mNewElementExprEdit;
        private TSLabel mInsertAtLabel;
        private TSCheckBox mStoreByRefCheckBox;
        private TSComboBox mInsertAtComboBox;
        private TSLabel mIfQueueFullLabel;
        private TSComboBox mIfQueueFullComboBox;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueEnqueueUserControl));
            this.mQueueNameExprEdit = new TSExprTextBox();
            this.mQueueNameLabel = new TSLabel();
            this.mNewElementLabel = new TSLabel();
            this.mNewElementExprEdit = new TSExprTextBox();
            this.mInsertAtLabel = new TSLabel();
            this.mStoreByRefCheckBox = new TSCheckBox();
            this.mInsertAtComboBox = new TSComboBox();
            this.mIfQueueFullLabel = new TSLabel();
            this.mIfQueueFullComboBox = new TSComboBox();
            this.mTimeoutControl = new TimeoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNewElementExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInsertAtComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mIfQueueFullComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mQueueNameExprEdit
            // 
            this.mQueueNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mQueueNameExprEdit.CommandDescription = "EDIT_QUEUE_NAME";
            this.mQueueNameExprEdit.DisplayString = "";
            this.mQueueNameExprEdit.Label = this.mQueueNameLabel;
            this.mQueueNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mQueueNameExprEdit.Name = "mQueueNameExprEdit";
            this.mQueueNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mQueueNameExprEdit.OcxState")));
            this.mQueueNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mQueueNameExprEdit.TabIndex = 1;
            // 
            // mQueueNameLabel
            // 
            this.mQueueNameLabel.AutoSize = false;
            this.mQueueNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mQueueNameLabel.Name = "mQueueNameLabel";
            this.mQueueNameLabel.Size = new System.Drawing.Size(260, 19);
            this.mQueueNameLabel.TabIndex = 0;
            this.mQueueNameLabel.Text = "QUEUE_NAME_REF_EXPRESSION";
            // 
            // mNewElementLabel
            // 
            this.mNewElementLabel.AutoSize = false;
            this.mNewElementLabel.Location = new System.Drawing.Point(12, 54);
            this.mNewElementLabel.Name = "mNewElementLabel";
            this.mNewElementLabel.Size = new System.Drawing.Size(260, 19);
            this.mNewElementLabel.TabIndex = 0;
            this.mNewElementLabel.Text = "NEW_ELEMENT";
            // 
            // mNewElementExprEdit
            // 
            this.mNewElementExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mNewElementExprEdit.CommandDescription = "EDIT_NEW_ELEMENT";
            this.mNewElementExprEdit.DisplayString = "";
            this.mNewElementExprEdit.Label = this.mNewElementLabel;
            this.mNewElementExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mNewElementExprEdit.Name = "mNewElementExprEdit";
            this.mNewElementExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNewElementExprEdit.OcxState")));
            this.mNewElementExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mNewElementExprEdit.TabIndex = 2;
            // 
            // mInsertAtLabel
            // 
            this.mInsertAtLabel.AutoSize = false;
            this.mInsertAtLabel.Location = new System.Drawing.Point(12, 86);
            this.mInsertAtLabel.Name = "mInsertAtLabel";
            this.mInsertAtLabel.Size = new System.Drawing.Size(260, 19);
            this.mInsertAtLabel.TabIndex = 0;
            this.mInsertAtLabel.Text = "INSERT_AT";
            // 
            // mStoreByRefCheckBox
            // 
            this.mStoreByRefCheckBox.CommandDescription = "EDIT_BY_REF";
            this.mStoreByRefCheckBox.Location = new System.Drawing.Point(278, 111);
            this.mStoreByRefCheckBox.Name = "mStoreByRefCheckBox";
            this.mStoreByRefCheckBox.Size = new System.Drawing.Size(110, 17);
            this.mStoreByRefCheckBox.TabIndex = 4;
            this.mStoreByRefCheckBox.Text = "STORE_BY_REF";
            this.mStoreByRefCheckBox.UseVisualStyleBackColor = true;
            // 
            // mInsertAtComboBox
            // 
            this.mInsertAtComboBox.CommandDescription = "EDIT_ENQUEUE_LOC";
            this.mInsertAtComboBox.Label = this.mInsertAtLabel;
            this.mInsertAtComboBox.Location = new System.Drawing.Point(278, 86);
            this.mInsertAtComboBox.Name = "mInsertAtComboBox";
            this.mInsertAtComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInsertAtComboBox.OcxState")));
            this.mInsertAtComboBox.Size = new System.Drawing.Size(204, 19);
            this.mInsertAtComboBox.TabIndex = 3;
            // 
            // mIfQueueFullLabel
            // 
            this.mIfQueueFullLabel.AutoSize = false;
            this.mIfQueueFullLabel.Location = new System.Drawing.Point(12, 136);
            this.mIfQueueFullLabel.Name = "mIfQueueFullLabel";
            this.mIfQueueFullLabel.Size = new System.Drawing.Size(260, 19);
            this.mIfQueueFullLabel.TabIndex = 0;
            this.mIfQueueFullLabel.Text = "IF_QUEUE_FULL";
            // 
            // mIfQueueFullComboBox
            // 
            this.mIfQueueFullComboBox.CommandDescription = "EDIT_IF_FULL";
            this.mIfQueueFullComboBox.Label = this.mIfQueueFullLabel;
            this.mIfQueueFullComboBox.Location = new System.Drawing.Point(278, 136);
            this.mIfQueueFullComboBox.Name = "mIfQueueFullComboBox";
            this.mIfQueueFullComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mIfQueueFullComboBox.OcxState")));
            this.mIfQueueFullComboBox.Size = new System.Drawing.Size(204, 19);
            this.mIfQueueFullComboBox.TabIndex = 5;
            this.mIfQueueFullComboBox.CommittedValue += new System.EventHandler(this.mIfQueueFullComboBox_CommittedValue);
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Enabled = false;
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 155);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 6;
            // 
            // QueueEnqueueUserControl
            // 
            this.Controls.Add(this.mIfQueueFullComboBox);
            this.Controls.Add(this.mInsertAtComboBox);
            this.Controls.Add(this.mStoreByRefCheckBox);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mNewElementExprEdit);
            this.Controls.Add(this.mQueueNameExprEdit);
            this.Controls.Add(this.mIfQueueFullLabel);
            this.Controls.Add(this.mInsertAtLabel);
            this.Controls.Add(this.mNewElementLabel);
            this.Controls.Add(this.mQueueNameLabel);
            this.DoubleBuffered = true;
            this.Name = "QueueEnqueueUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNewElementExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInsertAtComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mIfQueueFullComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Items are added with resource keys as their text and enum values cast to double, and
            // are all in place before Localize is called with the parent panel's resource
            // category.
            mInsertAtComboBox.Items.Insert(-1, "INSERT_FRONT", -1, (double)QueueSettingsPanel.FrontBackComboValues.Front);
            mInsertAtComboBox.Items.Insert(-1, "INSERT_BACK", -1, (double)QueueSettingsPanel.FrontBackComboValues.Back);
            mInsertAtComboBox.Localize(mParentPanel.ResourceStringCategory);
            mIfQueueFullComboBox.Items.Insert(-1, "WAIT", -1, (double)FullQueueComboValues.Wait);
            mIfQueueFullComboBox.Items.Insert(-1, "DISCARD_FRONT", -1, (double)FullQueueComboValues.DiscardFront);
            mIfQueueFullComboBox.Items.Insert(-1, "DISCARD_BACK", -1, (double)FullQueueComboValues.DiscardBack);
            mIfQueueFullComboBox.Items.Insert(-1, "DONT_ENQUEUE", -1, (double)FullQueueComboValues.DontEnqueue);
            mIfQueueFullComboBox.Localize(mParentPanel.ResourceStringCategory);

            mQueueNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mNewElementExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");
            // Both combos get a QueueSettingsPanel.ComboBoxPropertySpecifier built with the
            // Translator, the enum type of their items and one value of that enum. Translator
            // reads mParentPanel, so these lines must stay after the assignment above.
            mInsertAtComboBox.PropertySpecifier = new QueueSettingsPanel.ComboBoxPropertySpecifier("EnqueueLocation", Translator, typeof(QueueSettingsPanel.FrontBackComboValues), (double)QueueSettingsPanel.FrontBackComboValues.Back);
            mStoreByRefCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ByRef");
            mIfQueueFullComboBox.PropertySpecifier = new QueueSettingsPanel.ComboBoxPropertySpecifier("FullQueueOption", Translator, typeof(FullQueueComboValues), (double)FullQueueComboValues.Wait);
            // The timeout control binds its enable checkbox, timeout expression and
            // error-on-timeout checkbox to these three step properties.
            mTimeoutControl.Initialize(PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"), PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"), PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            mQueueNameExprEdit.RequiredTypes = 12;
            mQueueNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;

            // The new element expression can evaluate to anything.
            mNewElementExprEdit.RequiredTypes = (int)DataTypeFlags.All;
            mNewElementExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;
        }

        public void RegisterControlForGotoLocation()
        {
            // Reads mParentPanel, so this must be called after Initialize; every control is paired
            // with the same CanGotoEnqueue predicate.
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mNewElementExprEdit, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mInsertAtComboBox, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mIfQueueFullComboBox, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mQueueNameExprEdit, this.CanGotoEnqueue);
            mParentPanel.RegisterControlForGotoLocation(mStoreByRefCheckBox, this.CanGotoEnqueue);
        }

        private bool CanGotoEnqueue(StepCollection selectedSteps)
        {
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");

            double operationValue;
            // A failed TryGetValue yields false; otherwise the double is truncated to int before
            // comparing with QueueSettingsPanel.QueueOptions.Enqueue, so 2.9 would compare as 2.
            return operationAccessor.TryGetValue(out operationValue) && ((int)operationValue) == (int)QueueSettingsPanel.QueueOptions.Enqueue;
        }

        /// <summary>
        /// Updates the state of the timeout control. The timeout control is only enabled if we are
        /// to wait for a queue to free up from is not already full.
        /// </summary>
        private void UpdateTimeoutControlState()
        {
            // The selected item's value is turned to text and compared with the translated
            // UNKNOWN_VALUE string. On a match the timeout group is disabled without reading
            // SelectedValue as a number.
            string fullQueueOptionText = mIfQueueFullComboBox.SelectedItemValue.ToString();
            if (fullQueueOptionText == Translator.Translate("UNKNOWN_VALUE"))
            {
                mTimeoutControl.Enabled = false;
            }
            else
            {
                // SelectedValue is unboxed as double, then cast to int. For example, 0.0 gives 0,
                // which matches Wait and enables the group, while 1.0 to 3.0 disable it.
                mTimeoutControl.Enabled = ((int)(double)mIfQueueFullComboBox.SelectedValue == (int)FullQueueComboValues.Wait);
            }
        }

        public void RefreshContents(PropertyObject context)
        {
            mQueueNameExprEdit.Context = context;
            mNewElementExprEdit.Context = context;

            mQueueNameExprEdit.RefreshControlValue();
            mIfQueueFullComboBox.RefreshControlValue();
            mNewElementExprEdit.RefreshControlValue();
            mStoreByRefCheckBox.RefreshControlValue();
            mInsertAtComboBox.RefreshControlValue();
            mTimeoutControl.RefreshContents(context);

            // Runs after the if-full combo has refreshed so the enable state follows the newly
            // loaded value; the timeout group stays disabled from InitializeComponent until this
            // runs.
            UpdateTimeoutControlState();
        }

        /// <summary>
        /// Wired to CommittedValue in InitializeComponent, so each committed change in the if-full
        /// combo re-evaluates the timeout group.
        /// </summary>
        private void mIfQueueFullComboBox_CommittedValue(object sender, System.EventArgs e)
        {
            UpdateTimeoutControlState();
        }
    }
}

/*
 * Provides the dequeue section of a queue step's settings panel in the TestStand sequence editor,
 * binding each editing control to a named step property. The constructor builds the controls
 * through InitializeComponent. Initialize must then receive the parent panel before anything else
 * runs, because the Engine and Translator getters and the goto registration all go through that
 * panel. After that, RefreshContents points the controls at a property object and reloads their
 * values. RegisterControlForGotoLocation links every control to a predicate that accepts the
 * selection only when its Operation value is Dequeue.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class QueueDequeueUserControl : UserControl
    {
        #region Private/Protected

        /// <summary>
        /// Assigned only in Initialize and null until then, so Engine, Translator and
        /// RegisterControlForGotoLocation throw if they are used first.
        /// </summary>
        StepSettingsPanel mParentPanel;         // reference to the parent panel that contains this user control
        private Engine Engine { get { return mParentPanel.Engine; } }
        private ITranslator Translator { get { return mParentPanel.Translator; } }

        #region Windows Form Designer generated fields

        private TSExprTextBox mQueueNameExprEdit;
        private TSLabel mDequeueNameLabel;
        private TimeoutControl mTimeoutControl;
        private TSLabel mStoreElementLabel;
        private TSExprTextBox mStoreElementExprEdit;
        private TSLabel mDequeueFromLabel;
        private TSCheckBox mRemoveCheckBox;
        private TSComboBox mDequeueFromComboBox;
        private TSLabel mWhichQueueLabel;
        private TSExprTextBox mWhichQueueExprEdit;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose's null check skips
        /// it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #endregion Private/Protected

        #region Public
        /// <summary>
        /// Returns the mQueueNameExprEdit
        /// </summary>
        public TSExprTextBox QueueNameExprEdit
        {
            get { return mQueueNameExprEdit; }
        }

        public QueueDequeueUserControl()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueDequeueUserControl));
            this.mQueueNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mDequeueNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mStoreElementLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mStoreElementExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mDequeueFromLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mRemoveCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mDequeueFromComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mWhichQueueLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mWhichQueueExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mTimeoutControl = new NationalInstruments.TestStand.StepTypeControls.TimeoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStoreElementExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDequeueFromComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWhichQueueExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mQueueNameExprEdit
            // 
            this.mQueueNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mQueueNameExprEdit.CommandDescription = "EDIT_QUEUE_NAME";
            this.mQueueNameExprEdit.DisplayString = "";
            this.mQueueNameExprEdit.Label = this.mDequeueNameLabel;
            this.mQueueNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mQueueNameExprEdit.Name = "mQueueNameExprEdit";
            this.mQueueNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mQueueNameExprEdit.OcxState")));
            this.mQueueNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mQueueNameExprEdit.TabIndex = 1;
            // 
            // mDequeueNameLabel
            // 
            this.mDequeueNameLabel.AutoSize = false;
            this.mDequeueNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mDequeueNameLabel.Name = "mDequeueNameLabel";
            this.mDequeueNameLabel.Size = new System.Drawing.Size(260, 30);
            this.mDequeueNameLabel.TabIndex = 0;
            this.mDequeueNameLabel.Text = "DEQUEUE_NAME_REF_EXPRESSION";
            // 
            // mStoreElementLabel
            // 
            this.mStoreElementLabel.AutoSize = false;
            this.mStoreElementLabel.Location = new System.Drawing.Point(12, 54);
            this.mStoreElementLabel.Name = "mStoreElementLabel";
            this.mStoreElementLabel.Size = new System.Drawing.Size(257, 19);
            this.mStoreElementLabel.TabIndex = 0;
            this.mStoreElementLabel.Text = "STORE_ELEMENT";
            // 
            // mStoreElementExprEdit
            // 
            this.mStoreElementExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mStoreElementExprEdit.CommandDescription = "EDIT_STORE_ELEMENT";
            this.mStoreElementExprEdit.DisplayString = "";
            this.mStoreElementExprEdit.Label = this.mStoreElementLabel;
            this.mStoreElementExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mStoreElementExprEdit.Name = "mStoreElementExprEdit";
            this.mStoreElementExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mStoreElementExprEdit.OcxState")));
            this.mStoreElementExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mStoreElementExprEdit.TabIndex = 2;
            // 
            // mDequeueFromLabel
            // 
            this.mDequeueFromLabel.AutoSize = false;
            this.mDequeueFromLabel.Location = new System.Drawing.Point(12, 86);
            this.mDequeueFromLabel.Name = "mDequeueFromLabel";
            this.mDequeueFromLabel.Size = new System.Drawing.Size(257, 42);
            this.mDequeueFromLabel.TabIndex = 0;
            this.mDequeueFromLabel.Text = "DEQUEUE_FROM";
            // 
            // mRemoveCheckBox
            // 
            this.mRemoveCheckBox.CommandDescription = "EDIT_REMOVE";
            this.mRemoveCheckBox.Location = new System.Drawing.Point(278, 111);
            this.mRemoveCheckBox.Name = "mRemoveCheckBox";
            this.mRemoveCheckBox.Size = new System.Drawing.Size(72, 17);
            this.mRemoveCheckBox.TabIndex = 4;
            this.mRemoveCheckBox.Text = "REMOVE";
            this.mRemoveCheckBox.UseVisualStyleBackColor = true;
            // 
            // mDequeueFromComboBox
            // 
            this.mDequeueFromComboBox.CommandDescription = "EDIT_DEQUEUE_LOC";
            this.mDequeueFromComboBox.Label = this.mDequeueFromLabel;
            this.mDequeueFromComboBox.Location = new System.Drawing.Point(278, 86);
            this.mDequeueFromComboBox.Name = "mDequeueFromComboBox";
            this.mDequeueFromComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDequeueFromComboBox.OcxState")));
            this.mDequeueFromComboBox.Size = new System.Drawing.Size(204, 19);
            this.mDequeueFromComboBox.TabIndex = 3;
            // 
            // mWhichQueueLabel
            // 
            this.mWhichQueueLabel.AutoSize = false;
            this.mWhichQueueLabel.Location = new System.Drawing.Point(12, 136);
            this.mWhichQueueLabel.Name = "mWhichQueueLabel";
            this.mWhichQueueLabel.Size = new System.Drawing.Size(257, 21);
            this.mWhichQueueLabel.TabIndex = 0;
            this.mWhichQueueLabel.Text = "WHICH_QUEUE";
            // 
            // mWhichQueueExprEdit
            // 
            this.mWhichQueueExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mWhichQueueExprEdit.CommandDescription = "EDIT_WHICH";
            this.mWhichQueueExprEdit.DisplayString = "";
            this.mWhichQueueExprEdit.Label = this.mWhichQueueLabel;
            this.mWhichQueueExprEdit.Location = new System.Drawing.Point(278, 136);
            this.mWhichQueueExprEdit.Name = "mWhichQueueExprEdit";
            this.mWhichQueueExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWhichQueueExprEdit.OcxState")));
            this.mWhichQueueExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mWhichQueueExprEdit.TabIndex = 5;
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Location = new System.Drawing.Point(12, 155);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(585, 72);
            this.mTimeoutControl.TabIndex = 6;
            // 
            // QueueDequeueUserControl
            // 
            this.Controls.Add(this.mDequeueFromComboBox);
            this.Controls.Add(this.mRemoveCheckBox);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mWhichQueueExprEdit);
            this.Controls.Add(this.mStoreElementExprEdit);
            this.Controls.Add(this.mQueueNameExprEdit);
            this.Controls.Add(this.mWhichQueueLabel);
            this.Controls.Add(this.mDequeueFromLabel);
            this.Controls.Add(this.mStoreElementLabel);
            this.Controls.Add(this.mDequeueNameLabel);
            this.DoubleBuffered = true;
            this.Name = "QueueDequeueUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStoreElementExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDequeueFromComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWhichQueueExprEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Each call appends two more combo items, so this is meant to run once, before
        /// RefreshContents.
        /// </summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Each item carries the enum value as a double, which is what the DequeueLocation
            // specifier maps against. Localize runs after both inserts so that both resource keys
            // get translated with the parent's category.
            mDequeueFromComboBox.Items.Insert(-1, "REMOVE_FRONT", -1, (double)QueueSettingsPanel.FrontBackComboValues.Front);
            mDequeueFromComboBox.Items.Insert(-1, "REMOVE_BACK", -1, (double)QueueSettingsPanel.FrontBackComboValues.Back);
            mDequeueFromComboBox.Localize(mParentPanel.ResourceStringCategory);

            mQueueNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mStoreElementExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");
            // The Translator getter reads mParentPanel, so this line depends on the assignment at
            // the top of the method. The specifier also receives the enum type and the Front
            // value.
            mDequeueFromComboBox.PropertySpecifier = new QueueSettingsPanel.ComboBoxPropertySpecifier("DequeueLocation", Translator, typeof(QueueSettingsPanel.FrontBackComboValues), (double)QueueSettingsPanel.FrontBackComboValues.Front);
            mRemoveCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoveElement");
            mWhichQueueExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("WhichQueueExpr");
            // The timeout control owns three settings, each bound by its own property name: the
            // enable flag, the timeout expression and the error-on-timeout flag.
            mTimeoutControl.Initialize(PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"), PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"), PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            mQueueNameExprEdit.RequiredTypes = 780;
            mQueueNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.RequireValid;

            // The element expression accepts every data type flag, while the other two edits are
            // limited to fixed numeric masks. All three reject invalid expressions.
            mStoreElementExprEdit.RequiredTypes = (int)NationalInstruments.TestStand.Interop.UI.DataTypeFlags.All;
            mStoreElementExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.RequireValid;

            mWhichQueueExprEdit.RequiredTypes = 2;
            mWhichQueueExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.RequireValid;
        }

        /// <summary>
        /// Eight controls are registered, counting the three inside the timeout control. All of
        /// them share CanGotoDequeue, so they are offered only when the selected steps dequeue.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoDequeue);

            mParentPanel.RegisterControlForGotoLocation(mStoreElementExprEdit, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mDequeueFromComboBox, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mWhichQueueExprEdit, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mQueueNameExprEdit, CanGotoDequeue);
            mParentPanel.RegisterControlForGotoLocation(mRemoveCheckBox, CanGotoDequeue);
        }

        /// <summary>
        /// If TryGetValue fails, the result is false. Otherwise the double is truncated to an int
        /// before the comparison, so a stored 2.0 compares as 2.
        /// </summary>
        private bool CanGotoDequeue(StepCollection selectedSteps)
        {
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
            double value;
            return (operationAccessor.TryGetValue<double>(out value) && (int)value == (int)QueueSettingsPanel.QueueOptions.Dequeue);
        }

        /// <summary>
        /// Context is set only on the three expression edits, and it is set before any refresh so
        /// they read from the new object. The timeout control receives the context through its own
        /// RefreshContents call.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            mQueueNameExprEdit.Context = context;
            mStoreElementExprEdit.Context = context;
            mWhichQueueExprEdit.Context = context;

            mQueueNameExprEdit.RefreshControlValue();
            mWhichQueueExprEdit.RefreshControlValue();
            mStoreElementExprEdit.RefreshControlValue();
            mRemoveCheckBox.RefreshControlValue();
            mDequeueFromComboBox.RefreshControlValue();

            mTimeoutControl.RefreshContents(context);
        }

        #endregion Public
    }
}

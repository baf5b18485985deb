/*
 * Builds a settings panel with two expression edits, one bound to the NameOrRefExpr step property
 * and one to DataExpr, labeled by the STORE_ARRAY resource key. Initialize must run before the
 * other methods, since it stores the parent panel that goto registration reads. RefreshContents
 * sets both edits' context and reloads their values, and both edits are registered for goto with
 * CanGotoFlush as their predicate.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class QueueFlushUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by Initialize; RegisterControlForGotoLocation and the Translator property read
        /// it with no null check.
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

        #region Windows Form Designer generated code

        public QueueFlushUserControl()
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
        private TSLabel mStoreArrayLabel;
        private TSExprTextBox mStoreArrayExprEdit;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueFlushUserControl));
            this.mQueueNameExprEdit = new TSExprTextBox();
            this.mQueueNameLabel = new TSLabel();
            this.mStoreArrayLabel = new TSLabel();
            this.mStoreArrayExprEdit = new TSExprTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStoreArrayExprEdit)).BeginInit();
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
            this.mQueueNameLabel.Size = new System.Drawing.Size(257, 32);
            this.mQueueNameLabel.TabIndex = 0;
            this.mQueueNameLabel.Text = "QUEUE_NAME_REF_EXPRESSION";
            // 
            // mStoreArrayLabel
            // 
            this.mStoreArrayLabel.AutoSize = false;
            this.mStoreArrayLabel.Location = new System.Drawing.Point(12, 54);
            this.mStoreArrayLabel.Name = "mStoreArrayLabel";
            this.mStoreArrayLabel.Size = new System.Drawing.Size(240, 42);
            this.mStoreArrayLabel.TabIndex = 2;
            this.mStoreArrayLabel.Text = "STORE_ARRAY";
            // 
            // mStoreArrayExprEdit
            // 
            this.mStoreArrayExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mStoreArrayExprEdit.CommandDescription = "EDIT_STORE_ARRAY";
            this.mStoreArrayExprEdit.DisplayString = "";
            this.mStoreArrayExprEdit.Label = this.mStoreArrayLabel;
            this.mStoreArrayExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mStoreArrayExprEdit.Name = "mStoreArrayExprEdit";
            this.mStoreArrayExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mStoreArrayExprEdit.OcxState")));
            this.mStoreArrayExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mStoreArrayExprEdit.TabIndex = 2;
            // 
            // QueueFlushUserControl
            // 
            this.Controls.Add(this.mStoreArrayLabel);
            this.Controls.Add(this.mStoreArrayExprEdit);
            this.Controls.Add(this.mQueueNameExprEdit);
            this.Controls.Add(this.mQueueNameLabel);
            this.Name = "QueueFlushUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStoreArrayExprEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            mQueueNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mStoreArrayExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");

            // Same settings as the enqueue panel's queue-name edit; the data edit accepts any data
            // type but, like the name edit, must not evaluate to an error.
            mQueueNameExprEdit.RequiredTypes = 12;
            mQueueNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;

            mStoreArrayExprEdit.RequiredTypes = (int)DataTypeFlags.All;
            mStoreArrayExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ResultMustNotBeError;
        }

        public void RefreshContents(PropertyObject context)
        {
            mStoreArrayExprEdit.Context = context;
            mQueueNameExprEdit.Context = context;

            mQueueNameExprEdit.RefreshControlValue();
            mStoreArrayExprEdit.RefreshControlValue();
        }

        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(mQueueNameExprEdit, this.CanGotoFlush);
            mParentPanel.RegisterControlForGotoLocation(mStoreArrayExprEdit, this.CanGotoFlush);
        }

        private bool CanGotoFlush(StepCollection selectedSteps)
        {
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");

            double operationValue;
            // A failed TryGetValue yields false; otherwise the Operation value is truncated to int
            // and compared with the literal 3, so 3.0 or 3.5 match while 2.0 or 4.0 do not.
            return operationAccessor.TryGetValue(out operationValue) && ((int)operationValue) == 3;
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Settings page for a batch "add thread" operation, holding three expression boxes whose
	/// values live in the step properties NameOrRefExpr, ThreadRefExpr and OrderNumExpr; call
	/// Initialize once, then RefreshContents for each new context.
	/// </summary>
	public class BatchAddThreadUserControl : System.Windows.Forms.UserControl
	{
		private Container components = null;

        /// <summary>
        /// Set only by Initialize; until then Engine, Translator and RegisterControlForGotoLocation
        /// would dereference null.
        /// </summary>
        private StepSettingsPanel mParentPanel;
        private TSExprTextBox mThreadRefExprEdit;
        private TSExprTextBox mBatchNameExprEdit;
        private TSLabel mBatchNameLabel;
        private TSExprTextBox mOrderExprEdit;
        private TSLabel mOrderLabel;
        private TSLabel mObjRefLabel;
        private TSLabel mDescriptionLabel;

        #region Public Properties
        Engine Engine
        {
            get
            {
                return mParentPanel.Engine;
            }
        }

        ITranslator Translator
        {
            get
            {
                return mParentPanel.Translator;
            }
        }

        public TSExprTextBox BatchNameExprEdit
        {
            get
            {
                return mBatchNameExprEdit;
            }
        }
        #endregion Public Properties

        public BatchAddThreadUserControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchAddThreadUserControl));
            this.mThreadRefExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mBatchNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mBatchNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mOrderExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mOrderLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mThreadRefExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBatchNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOrderExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mThreadRefExprEdit
            // 
            this.mThreadRefExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mThreadRefExprEdit.CommandDescription = "EDIT_THREAD_REF";
            this.mThreadRefExprEdit.DisplayString = "";
            this.mThreadRefExprEdit.Label = this.mObjRefLabel;
            this.mThreadRefExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mThreadRefExprEdit.Name = "mThreadRefExprEdit";
            this.mThreadRefExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mThreadRefExprEdit.OcxState")));
            this.mThreadRefExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mThreadRefExprEdit.TabIndex = 2;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 54);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(260, 19);
            this.mObjRefLabel.TabIndex = 4;
            this.mObjRefLabel.Text = "THREAD_REF";
            // 
            // mBatchNameExprEdit
            // 
            this.mBatchNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBatchNameExprEdit.CommandDescription = "EDIT_BATCH_NAME";
            this.mBatchNameExprEdit.DisplayString = "";
            this.mBatchNameExprEdit.Label = this.mBatchNameLabel;
            this.mBatchNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mBatchNameExprEdit.Name = "mBatchNameExprEdit";
            this.mBatchNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mBatchNameExprEdit.OcxState")));
            this.mBatchNameExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mBatchNameExprEdit.TabIndex = 1;
            // 
            // mBatchNameLabel
            // 
            this.mBatchNameLabel.AutoSize = false;
            this.mBatchNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mBatchNameLabel.Name = "mBatchNameLabel";
            this.mBatchNameLabel.Size = new System.Drawing.Size(260, 20);
            this.mBatchNameLabel.TabIndex = 0;
            this.mBatchNameLabel.Text = "BATCH_NAME_REF_EXPRESSION";
            this.mBatchNameLabel.UseMnemonic = false;
            // 
            // mOrderExprEdit
            // 
            this.mOrderExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mOrderExprEdit.CommandDescription = "EDIT_ORDER";
            this.mOrderExprEdit.DisplayString = "";
            this.mOrderExprEdit.Label = this.mOrderLabel;
            this.mOrderExprEdit.Location = new System.Drawing.Point(278, 86);
            this.mOrderExprEdit.Name = "mOrderExprEdit";
            this.mOrderExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mOrderExprEdit.OcxState")));
            this.mOrderExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mOrderExprEdit.TabIndex = 3;
            // 
            // mOrderLabel
            // 
            this.mOrderLabel.AutoSize = false;
            this.mOrderLabel.Location = new System.Drawing.Point(12, 86);
            this.mOrderLabel.Name = "mOrderLabel";
            this.mOrderLabel.Size = new System.Drawing.Size(260, 71);
            this.mOrderLabel.TabIndex = 9;
            this.mOrderLabel.Text = "ORDER";
            // 
            // mDescriptionLabel
            // 
            this.mDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDescriptionLabel.AutoSize = false;
            this.mDescriptionLabel.Location = new System.Drawing.Point(12, 170);
            this.mDescriptionLabel.Name = "mDescriptionLabel";
            this.mDescriptionLabel.Size = new System.Drawing.Size(573, 60);
            this.mDescriptionLabel.TabIndex = 9;
            this.mDescriptionLabel.Text = "DESCRIPTION";
            // 
            // BatchAddThreadUserControl
            // 
            this.Controls.Add(this.mDescriptionLabel);
            this.Controls.Add(this.mOrderLabel);
            this.Controls.Add(this.mOrderExprEdit);
            this.Controls.Add(this.mThreadRefExprEdit);
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mBatchNameExprEdit);
            this.Controls.Add(this.mBatchNameLabel);
            this.DoubleBuffered = true;
            this.Name = "BatchAddThreadUserControl";
            this.Size = new System.Drawing.Size(600, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mThreadRefExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBatchNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mOrderExprEdit)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Binds each expression box to its step property and its allowed result types, so it must
        /// run before RefreshContents or RegisterControlForGotoLocation.
        /// </summary>
        public void Initialize(StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            mBatchNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mThreadRefExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ThreadRefExpr");
            mOrderExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("OrderNumExpr");

            // The batch may be given either by a name string or by an object reference, so both
            // flags are combined; the cast to short matches the type of RequiredTypes.
            mBatchNameExprEdit.RequiredTypes = (short)(ExpressionType.String | ExpressionType.ObjectReference);
            mBatchNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheckAlways;

            mThreadRefExprEdit.RequiredTypes = (short)(ExpressionType.ObjectReference);
            mThreadRefExprEdit.ErrorCheck = ErrorCheck.ErrorCheckAlways;

            mOrderExprEdit.RequiredTypes = (short)(ExpressionType.Number);
            mOrderExprEdit.ErrorCheck = ErrorCheck.ErrorCheckAlways;
        }

        /// <summary>
        /// Context must be set before RefreshControlValue so each box reads its property from the
        /// new object rather than the previous one.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            mBatchNameExprEdit.Context = context;
            mThreadRefExprEdit.Context = context;
            mOrderExprEdit.Context = context;

            mBatchNameExprEdit.RefreshControlValue();
            mThreadRefExprEdit.RefreshControlValue();
            mOrderExprEdit.RefreshControlValue();
        }

        /// <summary>
        /// All three boxes share the CanGotoAdd predicate, so a location is offered only when the
        /// selected steps perform the add operation.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            // Only go to location for "add" operation specific controls
            mParentPanel.RegisterControlForGotoLocation(mThreadRefExprEdit, CanGotoAdd);
            mParentPanel.RegisterControlForGotoLocation(mBatchNameExprEdit, CanGotoAdd);
            mParentPanel.RegisterControlForGotoLocation(mOrderExprEdit, CanGotoAdd);
        }

        private bool CanGotoAdd(StepCollection selectedSteps)
        {
            // Only go to location for "add" operation specific controls
            double operation;
            IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor("Operation");
            // The accessor yields a double, which is truncated before the enum comparison, so 1.9
            // compares as 1. A failed read short-circuits to false.
            return accessor.TryGetValue<double>(out operation) && ((int)operation == (int)BatchSettingsPanel.BatchOptions.Add);
        }
    }
}

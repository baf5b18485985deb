/*
 * Edits a lock step's Unlock operation, with one lock name or reference expression box and a note
 * label. Initialize stores the parent panel and binds the box to NameOrRefExpr. RefreshContents
 * then sets the box's context and reloads its value. RegisterControlForGotoLocation, which also
 * needs the stored panel, ties the box to a predicate that accepts only steps whose Operation is
 * Unlock.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
namespace NationalInstruments.TestStand.StepTypeControls
{
	public class LockUnlockUserControl : UserControl
	{
		/// <summary>
		/// Null until Initialize runs; the Engine and Translator properties and goto registration
		/// all read through it.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLockNameExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLockNameLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mUnlockNoteLabel;
		private System.ComponentModel.Container components;

		public NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox LockNameExprEdit
		{
			get
			{
				return this.mLockNameExprEdit;
			}
		}
        private NationalInstruments.TestStand.Interop.API.Engine Engine
        {
            get { return mParentPanel.Engine; }
        }
        private ITranslator Translator
        {
            get { return this.mParentPanel.Translator; }
        }

		public LockUnlockUserControl()
		{
			this.InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockUnlockUserControl));
            this.mLockNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mLockNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mUnlockNoteLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).BeginInit();
            this.SuspendLayout();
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
            this.mLockNameLabel.Text = "LOCK_NAME_REF_EXPRESSION";
            // 
            // mUnlockNoteLabel
            // 
            this.mUnlockNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mUnlockNoteLabel.AutoSize = false;
            this.mUnlockNoteLabel.Location = new System.Drawing.Point(12, 86);
            this.mUnlockNoteLabel.Name = "mUnlockNoteLabel";
            this.mUnlockNoteLabel.Size = new System.Drawing.Size(583, 47);
            this.mUnlockNoteLabel.TabIndex = 2;
            this.mUnlockNoteLabel.Text = "UNLOCK_NOTE";
            // 
            // LockUnlockUserControl
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.mUnlockNoteLabel);
            this.Controls.Add(this.mLockNameLabel);
            this.Controls.Add(this.mLockNameExprEdit);
            this.DoubleBuffered = true;
            this.Name = "LockUnlockUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLockNameExprEdit)).EndInit();
            this.ResumeLayout(false);

		}
		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;
            //Set up the binding information for the controls
            mLockNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            // The lock control ORs in 768 as well, but here only the 12 mask is required.
            mLockNameExprEdit.RequiredTypes = 12;    // STRING and OBJECT
            mLockNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ECCheckRequiredTypes;
        }
        public void RefreshContents(NationalInstruments.TestStand.Interop.API.PropertyObject context)
        {
            //Reset the expression context on the ExpressionEdit control
            mLockNameExprEdit.Context = context;
            //Refresh the property bindings
            mLockNameExprEdit.RefreshControlValue();
        }
        //Register controls to be automatically attached to controls with the specified GotoPropertyID and
        // enabled/disabled according to the specified delegate.
        public void RegisterControlForGotoLocation()
        {
            // Only one control is registered, matching the single editable control in this panel.
            mParentPanel.RegisterControlForGotoLocation (mLockNameExprEdit, CanGotoUnlock);
        }
        //Check which step properties the corresponding control will edit.
        // Return true if the control is valid for all of the selected steps
        private bool CanGotoUnlock(NationalInstruments.TestStand.SeqEdit.Support.StepCollection selectedSteps)
        {
            //Goto location applies only to the unlock operation.
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
            double operation;
            // This is the same test as the lock control's predicate, but against
            // LockOptions.Unlock; a value the accessor cannot supply, or any other operation,
            // gives false.
            return operationAccessor.TryGetValue(out operation) && Convert.ToInt32(operation) == (int)LockSettingsPanel.LockOptions.Unlock;
        }
	}
}

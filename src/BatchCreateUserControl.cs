/*
 * Edits the settings of a batch-create step by binding expression editors and a lifetime combo box
 * to named properties of the selected steps. The host panel constructs it and calls Initialize
 * once with itself to fill the combo items, attach property specifiers and set type checks. It
 * then calls RefreshContents with each new step context to reload the values. The object-reference
 * editor and its label are shown or hidden from the lifetime selection, recomputed after every
 * refresh and commit. RegisterControlForGotoLocation adds each editor to the host's goto-location
 * menu, enabled only through CanGotoCreate.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// The user control for the Batch Create step settings.
	/// </summary>
	public class BatchCreateUserControl : UserControl
	{
		#region Fields

		/// <summary>
		/// Set by Initialize. Translator, Initialize's resource lookups and
		/// RegisterControlForGotoLocation all dereference it, so none of them may run before
		/// Initialize.
		/// </summary>
		StepSettingsPanel mParentPanel;
		TSExprTextBox mLifetimeExprEdit;
		TSComboBox mLifetimeComboBox;
		TSLabel mLifetimeLabel;
		TSExprTextBox mAlreadyExistsExprEdit;
		TSExprTextBox mBatchNameExprEdit;
		TSLabel mBatchNameLabel;
		TSLabel mAlreadyExistsLabel;
		TSExprTextBox mDefaultSyncExprEdit;
		TSLabel mDefaultSyncLabel;
		TSLabel mObjRefLabel;
		TSLabel mDescriptionLabel;
		System.ComponentModel.Container components;
		#endregion

		#region Properties

		/// <summary>
		/// Goes through the host panel. It is used to build the lifetime property specifier and to
		/// match the unknown-value display text.
		/// </summary>
		ITranslator Translator
		{
			get
			{
				return mParentPanel.Translator;
			}
		}

		/// <summary>
		/// The batch expression edit control.
		/// </summary>
		public TSExprTextBox BatchNameExprEdit
		{
			get { return mBatchNameExprEdit; }
		}

		#endregion

		#region Operations

		/// <summary>
		/// The lifetime values
		/// </summary>
		public enum LifetimeOptions
		{
			/// <summary>
			/// Same as sequence.
			/// </summary>
			SameAsSequence = 0,
			/// <summary>
			/// Same as thread.
			/// </summary>
			SameAsThread = 1,
			/// <summary>
			/// Same as execution.
			/// </summary>
			SameAsExecution = 3,
			/// <summary>
			/// Use an object reference expression.
			/// </summary>
			UseObjectReference = 2
		}



		/// <summary>
		/// Creates a user control instance. The parent panel must call Initialize before using this user control.
		/// </summary>
		public BatchCreateUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Disposes of the user control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchCreateUserControl));
            this.mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mAlreadyExistsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mAlreadyExistsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mBatchNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mBatchNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDefaultSyncExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mDefaultSyncLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBatchNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultSyncExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Label = this.mObjRefLabel;
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 111);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mLifetimeExprEdit.TabIndex = 4;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 111);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(260, 19);
            this.mObjRefLabel.TabIndex = 4;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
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
            this.mAlreadyExistsExprEdit.Size = new System.Drawing.Size(310, 19);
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
            this.mBatchNameLabel.Size = new System.Drawing.Size(260, 32);
            this.mBatchNameLabel.TabIndex = 0;
            this.mBatchNameLabel.Text = "BATCH_NAME_EXPRESSION";
            this.mBatchNameLabel.UseMnemonic = false;
            // 
            // mDefaultSyncExprEdit
            // 
            this.mDefaultSyncExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDefaultSyncExprEdit.CommandDescription = "EDIT_DEFAULT_SYNC";
            this.mDefaultSyncExprEdit.DisplayString = "";
            this.mDefaultSyncExprEdit.Label = this.mDefaultSyncLabel;
            this.mDefaultSyncExprEdit.Location = new System.Drawing.Point(278, 145);
            this.mDefaultSyncExprEdit.Name = "mDefaultSyncExprEdit";
            this.mDefaultSyncExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDefaultSyncExprEdit.OcxState")));
            this.mDefaultSyncExprEdit.Size = new System.Drawing.Size(310, 19);
            this.mDefaultSyncExprEdit.TabIndex = 5;
            this.mDefaultSyncExprEdit.CommittedValue += new System.EventHandler(this.mDefaultSyncExprEdit_CommittedValue);
            // 
            // mDefaultSyncLabel
            // 
            this.mDefaultSyncLabel.AutoSize = false;
            this.mDefaultSyncLabel.Location = new System.Drawing.Point(12, 145);
            this.mDefaultSyncLabel.Name = "mDefaultSyncLabel";
            this.mDefaultSyncLabel.Size = new System.Drawing.Size(260, 25);
            this.mDefaultSyncLabel.TabIndex = 9;
            this.mDefaultSyncLabel.Text = "DEFAULT_SYNC";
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
            // BatchCreateUserControl
            // 
            this.Controls.Add(this.mDescriptionLabel);
            this.Controls.Add(this.mDefaultSyncLabel);
            this.Controls.Add(this.mDefaultSyncExprEdit);
            this.Controls.Add(this.mLifetimeExprEdit);
            this.Controls.Add(this.mLifetimeComboBox);
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mLifetimeLabel);
            this.Controls.Add(this.mAlreadyExistsExprEdit);
            this.Controls.Add(this.mBatchNameExprEdit);
            this.Controls.Add(this.mBatchNameLabel);
            this.Controls.Add(this.mAlreadyExistsLabel);
            this.DoubleBuffered = true;
            this.Name = "BatchCreateUserControl";
            this.Size = new System.Drawing.Size(600, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBatchNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultSyncExprEdit)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Initializes the user control.
		/// </summary>
		/// <param name="parentPanel">The parent panel.</param>
        public void Initialize(StepSettingsPanel parentPanel)
		{
			// Stored first because Translator and ResourceStringCategory below are read through
			// it.
			mParentPanel = parentPanel;
			
			// Initialize the combo box values.
			mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)LifetimeOptions.SameAsSequence);  // NON-NLS
			mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)LifetimeOptions.SameAsThread);	// NON-NLS
			// Items carry the enum numbers as doubles, so the list order (sequence, thread,
			// execution, object reference) holds values 0, 1, 3, 2. Visibility checks therefore
			// compare by value, never by position.
			mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)LifetimeOptions.SameAsExecution);	// NON-NLS
			mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)LifetimeOptions.UseObjectReference);	// NON-NLS

			// Runs after all four lifetime items are inserted so every item is covered.
			mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);


			// Initialize the DefaultSync combo box values.
			int valueIndex = 0;
			// valueIndex post-increments, placing the four entries at positions 0 through 3 in the
			// order written.
			mDefaultSyncExprEdit.ComboBoxItems.Insert(valueIndex++, "0", "SYNC_TYPE_NONE", null);
			mDefaultSyncExprEdit.ComboBoxItems.Insert(valueIndex++, "1", "SYNC_TYPE_SERIAL", null);
			mDefaultSyncExprEdit.ComboBoxItems.Insert(valueIndex++, "2", "SYNC_TYPE_PARALLEL", null);
			mDefaultSyncExprEdit.ComboBoxItems.Insert(valueIndex++, "3", "SYNC_TYPE_ONE", null);

			mDefaultSyncExprEdit.Localize(mParentPanel.ResourceStringCategory);
			
			mBatchNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			mAlreadyExistsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
			// Unlike the plain named-property specifiers, Lifetime uses a combo specifier tied to
			// LifetimeOptions and the translator, passing SameAsExecution (3) as its last
			// argument.
			mLifetimeComboBox.PropertySpecifier = new BatchSettingsPanel.ComboBoxPropertySpecifier("Lifetime", Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsExecution);
			mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");
			mDefaultSyncExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DefaultBatchSyncExpr");

			mBatchNameExprEdit.RequiredTypes = 4;
			mBatchNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.BoolAllowNone;
			mLifetimeExprEdit.RequiredTypes = 8;
			mLifetimeExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.BoolAllowNone;
			mAlreadyExistsExprEdit.RequiredTypes = 1;
			mAlreadyExistsExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.BoolAllowNone;
			mDefaultSyncExprEdit.RequiredTypes = 2;
			mDefaultSyncExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.BoolAllowNone;
		}

		/// <summary>
		/// Updates the user control with new steps.
		/// </summary>
		/// <param name="context">The new steps</param>
		public void RefreshContents(PropertyObject context)
		{
			// Contexts are assigned to all four expression editors before any refresh, so each one
			// reads the new steps.
			mBatchNameExprEdit.Context = context;
			mAlreadyExistsExprEdit.Context = context;
			mLifetimeExprEdit.Context = context;
			mDefaultSyncExprEdit.Context = context;
			
			mBatchNameExprEdit.RefreshControlValue();
			mAlreadyExistsExprEdit.RefreshControlValue();
			mLifetimeComboBox.RefreshControlValue();
			mLifetimeExprEdit.RefreshControlValue();
			mDefaultSyncExprEdit.RefreshControlValue();
			
			// Called last because it reads the combo box's freshly refreshed selection.
			UpdateLifetimeVisibility();
		}

		private void mLifetimeComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateLifetimeVisibility();
		}

		/// <summary>
		/// Worked cases: value 2.0 gives (int)2 == UseObjectReference, so the editor and label are
		/// shown. Value 3.0 hides them. A null selection or the translated unknown-value text also
		/// hides them.
		/// </summary>
		private void UpdateLifetimeVisibility()
		{
			if (mLifetimeComboBox.SelectedItemValue != null)
			{
				// The string comparison comes before the double cast below, which would throw an
				// InvalidCastException on a text value.
				if (mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
				{	// Not really a user-selectable option, so just hide the editor
					mLifetimeExprEdit.Visible = false;
				}
				else
				{
					mLifetimeExprEdit.Visible = (int)(double)mLifetimeComboBox.SelectedItemValue == (int)LifetimeOptions.UseObjectReference;
				}

				// The label always mirrors the editor's visibility.
				mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
			}
			else
			{	// Not really a user-selectable option, so just hide the editor
				mLifetimeExprEdit.Visible = false;
				mObjRefLabel.Visible = false;
			}
		}

		/// <summary>
		/// Registers controls for the GotoLocation service.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			// Only enable the GotoLocation pop-up menu selection if the operation is BatchCreate
			mParentPanel.RegisterControlForGotoLocation(mLifetimeComboBox, CanGotoCreate);
			mParentPanel.RegisterControlForGotoLocation(mLifetimeExprEdit, CanGotoCreate);
			mParentPanel.RegisterControlForGotoLocation(mBatchNameExprEdit, CanGotoCreate);
			mParentPanel.RegisterControlForGotoLocation(mAlreadyExistsExprEdit, CanGotoCreate);
			mParentPanel.RegisterControlForGotoLocation(mDefaultSyncExprEdit, CanGotoCreate);
		}

		/// <summary>
		/// Reads Operation across the selected steps. It returns false when the accessor yields no
		/// value; otherwise it returns true only when the value truncated to int equals
		/// BatchOptions.Create.
		/// </summary>
		bool CanGotoCreate(StepCollection selectedSteps)
		{
			IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor("Operation");
			double operation;
			if (!accessor.TryGetValue(out operation))
				return false;

			return (int)operation == (int)BatchSettingsPanel.BatchOptions.Create;
		}

		/// <summary>
		/// A commit in the default-sync editor also re-runs the lifetime visibility check, even
		/// though that check reads only the lifetime combo box.
		/// </summary>
		private void mDefaultSyncExprEdit_CommittedValue(object sender, EventArgs e)
		{
			UpdateLifetimeVisibility();
		}

		#endregion
	}
}

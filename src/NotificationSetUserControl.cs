/*
 * Edits the settings of a notification step whose operation is Set: a notification name or
 * reference expression, a data value expression, and store-by-reference and auto-clear checkboxes.
 * The constructor only builds the layout. Initialize must be called next with the parent panel,
 * because it binds each control to its step property and sets the expression checks.
 * RegisterControlForGotoLocation uses the stored parent panel, and it makes each control a goto
 * target only while the selected steps' Operation equals the Set option. RefreshContents points
 * the expression boxes at a property object and reloads all four controls.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NotificationSetUserControl : UserControl
	{
		/// <summary>
		/// The Set option of the notification panel's enum as an int, so it can be compared with
		/// the numeric Operation property in CanGotoSet.
		/// </summary>
		private const int NotificationSetOperation = (int)NotificationSettingsPanel.NotificationOptions.Set;

		/// <summary>
		/// Assigned only in Initialize, so Engine, Translator and RegisterControlForGotoLocation
		/// dereference null if they run before it.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private TSLabel mDataValueLabel;
		private TSExprTextBox mDataValueExprEdit;
		private TSCheckBox mStoreByRefCheckBox;
		private TSCheckBox mAutoClearCheckBox;
		private System.ComponentModel.Container components;

		private Engine Engine
		{
			get 
			{
				return mParentPanel.Engine;
			}
		}
		private ITranslator Translator
		{
			get 
			{
				return mParentPanel.Translator;
			}
		}

		public TSExprTextBox NotificationNameExprEdit
		{
			get { return mNotificationNameExprEdit; }
		}

		public NotificationSetUserControl()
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

		#region NotificationSetUserControl Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationSetUserControl));
			mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			mDataValueLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			mDataValueExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			mStoreByRefCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			mAutoClearCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mDataValueExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mNotificationNameExprEdit
			// 
			this.mNotificationNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.mNotificationNameExprEdit.CommandDescription = "EDIT_NOTIFICATION_NAME";
			this.mNotificationNameExprEdit.DisplayString = "";
			this.mNotificationNameExprEdit.Label = this.mNotificationNameLabel;
			this.mNotificationNameExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mNotificationNameExprEdit.Name = "mNotificationNameExprEdit";
			this.mNotificationNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNotificationNameExprEdit.OcxState")));
			this.mNotificationNameExprEdit.Size = new System.Drawing.Size(310, 19);
			this.mNotificationNameExprEdit.TabIndex = 1;
			// 
			// mNotificationNameLabel
			// 
			this.mNotificationNameLabel.AutoSize = false;
			this.mNotificationNameLabel.Location = new System.Drawing.Point(12, 22);
			this.mNotificationNameLabel.Name = "mNotificationNameLabel";
			this.mNotificationNameLabel.Size = new System.Drawing.Size(260, 46);
			this.mNotificationNameLabel.TabIndex = 0;
			this.mNotificationNameLabel.Text = "NOTIFICATION_NAME_REF_EXPRESSION";
			// 
			// mDataValueLabel
			// 
			this.mDataValueLabel.AutoSize = false;
			this.mDataValueLabel.Location = new System.Drawing.Point(12, 54);
			this.mDataValueLabel.Name = "mDataValueLabel";
			this.mDataValueLabel.Size = new System.Drawing.Size(260, 19);
			this.mDataValueLabel.TabIndex = 0;
			this.mDataValueLabel.Text = "DATA_VALUE";
			// 
			// mDataValueExprEdit
			// 
			this.mDataValueExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.mDataValueExprEdit.CommandDescription = "EDIT_DATA_VALUE";
			this.mDataValueExprEdit.DisplayString = "";
			this.mDataValueExprEdit.Label = this.mDataValueLabel;
			this.mDataValueExprEdit.Location = new System.Drawing.Point(278, 54);
			this.mDataValueExprEdit.Name = "mDataValueExprEdit";
			this.mDataValueExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDataValueExprEdit.OcxState")));
			this.mDataValueExprEdit.Size = new System.Drawing.Size(310, 19);
			this.mDataValueExprEdit.TabIndex = 2;
			// 
			// mStoreByRefCheckBox
			// 
			this.mStoreByRefCheckBox.CommandDescription = "EDIT_BY_REF";
			this.mStoreByRefCheckBox.Location = new System.Drawing.Point(278, 86);
			this.mStoreByRefCheckBox.Name = "mStoreByRefCheckBox";
			this.mStoreByRefCheckBox.Size = new System.Drawing.Size(110, 17);
			this.mStoreByRefCheckBox.TabIndex = 7;
			this.mStoreByRefCheckBox.Text = "STORE_BY_REF";
			this.mStoreByRefCheckBox.UseVisualStyleBackColor = true;
			// 
			// mAutoClearCheckBox
			// 
			this.mAutoClearCheckBox.CommandDescription = "EDIT_AUTO_CLEAR";
			this.mAutoClearCheckBox.Location = new System.Drawing.Point(278, 111);
			this.mAutoClearCheckBox.Name = "mAutoClearCheckBox";
			this.mAutoClearCheckBox.Size = new System.Drawing.Size(97, 17);
			this.mAutoClearCheckBox.TabIndex = 8;
			this.mAutoClearCheckBox.Text = "AUTO_CLEAR";
			this.mAutoClearCheckBox.UseVisualStyleBackColor = true;
			// 
			// NotificationSetUserControl
			// 
			this.Controls.Add(this.mAutoClearCheckBox);
			this.Controls.Add(this.mStoreByRefCheckBox);
			this.Controls.Add(this.mDataValueExprEdit);
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mDataValueLabel);
			this.Controls.Add(this.mNotificationNameLabel);
			this.DoubleBuffered = true;
			this.Name = "NotificationSetUserControl";
			this.Size = new System.Drawing.Size(600, 230);
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDataValueExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void Initialize(StepSettingsPanel parentPanel)
		{
			mParentPanel = parentPanel;

			// Each specifier names the step property that the control reads and writes, so the
			// four names must match the properties of the notification step.
			mNotificationNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			mDataValueExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");
			mStoreByRefCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ByRef");
			mAutoClearCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AutoClear");

			// Now initialize the expression controls
			mNotificationNameExprEdit.RequiredTypes = 12;
			// Both expression boxes use the non-null error check; the data value box accepts every
			// data type flag.
			mNotificationNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ERRCHECK_NON_NULL;
			mDataValueExprEdit.RequiredTypes = (int)NationalInstruments.TestStand.Interop.UI.DataTypeFlags.All;
			mDataValueExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ERRCHECK_NON_NULL;

		}
		public void RegisterControlForGotoLocation()
		{
			mParentPanel.RegisterControlForGotoLocation(mDataValueExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoSet));
			mParentPanel.RegisterControlForGotoLocation(mNotificationNameExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoSet));    
			mParentPanel.RegisterControlForGotoLocation(mStoreByRefCheckBox, new PropertyLocationTable.BoolDelegate(CanGotoSet));
			mParentPanel.RegisterControlForGotoLocation(mAutoClearCheckBox, new PropertyLocationTable.BoolDelegate(CanGotoSet));

		}
		/// <summary>
		/// Reads Operation as a double and truncates it, so 2.7 compares as 2; if TryGetValue
		/// cannot produce a value, the controls are not offered as goto targets.
		/// </summary>
		private bool CanGotoSet(StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			double operation;
			if (operationAccessor.TryGetValue(out operation))
				return (int)operation == NotificationSetOperation;
			else
				return false;
		}

		/// <summary>
		/// Only the two expression boxes receive the context; the checkboxes are reloaded through
		/// RefreshControlValue alone.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			mNotificationNameExprEdit.Context = context;
			mDataValueExprEdit.Context = context;

			mNotificationNameExprEdit.RefreshControlValue();
			mDataValueExprEdit.RefreshControlValue();
			mStoreByRefCheckBox.RefreshControlValue();
			mAutoClearCheckBox.RefreshControlValue();
		}
	}
}

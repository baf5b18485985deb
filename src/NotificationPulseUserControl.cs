/*
 * Builds the editing area for the Notification step's pulse operation. It has expression boxes for
 * the notification name or reference and the data value, a by-reference check box, and a combo box
 * that chooses whether the first waiter or all waiters are notified. Initialize stores the parent
 * panel, fills and localizes the combo box, and binds each editor to its step property.
 * RegisterControlForGotoLocation and RefreshContents then operate on those bound editors, so they
 * depend on Initialize having run.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.Interop.UI;
	using NationalInstruments.TestStand.Interop.UI.Ax;
	using NationalInstruments.TestStand.SeqEdit.Support;

	/// <summary>
	/// This is the UserControl that is the user interface for the "Pulse" Notification step type.
	/// </summary>
	public class NotificationPulseUserControl : UserControl
	{
		/// <summary>
		/// Stays null until Initialize runs. Engine and Translator are read through it.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private TSLabel mDataValueLabel;
		private TSExprTextBox mDataValueExprEdit;
		private TSCheckBox mStoreByRefCheckBox;
		private TSComboBox mWhichNotifyComboBox;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The engine object associated with TestStand.
		/// </summary>
		private Engine Engine
		{
			get 
			{
				return mParentPanel.Engine;
			}
		}

		/// <summary>
		/// The active ITranslator for the Sequence Editor.
		/// </summary>
		private ITranslator Translator
		{
			get 
			{
				return mParentPanel.Translator;
			}
		}

		/// <summary>
		/// Gets the control that edits the notification name.
		/// </summary>
		public TSExprTextBox NotificationNameExprEdit
		{
			get
			{
				return mNotificationNameExprEdit;
			}
		}

		public NotificationPulseUserControl()
		{
			// This method is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Cleans up any resources being used.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationPulseUserControl));
			this.mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDataValueLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDataValueExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mStoreByRefCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mWhichNotifyComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mDataValueExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mWhichNotifyComboBox)).BeginInit();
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
			this.mNotificationNameExprEdit.Size = new System.Drawing.Size(317, 19);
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
			this.mDataValueExprEdit.Size = new System.Drawing.Size(317, 19);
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
			// mWhichNotifyComboBox
			// 
			this.mWhichNotifyComboBox.CommandDescription = "EDIT_PULSE_NOTIFY";
			this.mWhichNotifyComboBox.Location = new System.Drawing.Point(278, 111);
			this.mWhichNotifyComboBox.Name = "mWhichNotifyComboBox";
			this.mWhichNotifyComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWhichNotifyComboBox.OcxState")));
			this.mWhichNotifyComboBox.Size = new System.Drawing.Size(223, 19);
			this.mWhichNotifyComboBox.TabIndex = 8;
			// 
			// NotificationPulseUserControl
			// 
			this.Controls.Add(this.mWhichNotifyComboBox);
			this.Controls.Add(this.mStoreByRefCheckBox);
			this.Controls.Add(this.mDataValueExprEdit);
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mDataValueLabel);
			this.Controls.Add(this.mNotificationNameLabel);
			this.DoubleBuffered = true;
			this.Name = "NotificationPulseUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDataValueExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWhichNotifyComboBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		

		#region Initialization
		/// <summary>
		/// This function initializes the user control. For example, it registers all the
		/// controls that can be used for locating the step features.
		/// </summary>
		/// <param name="parentPanel">
		/// The StepSettingsPanel control in which this user control is placed.
		/// </param>
		public void Initialize(StepSettingsPanel parentPanel)
		{
			// Assigned before the combo box setup, because the localization category and the
			// Translator passed to the combo specifier both come from the parent panel.
			mParentPanel = parentPanel;

			// setup combo box
			mWhichNotifyComboBox.Items.Insert(-1, "FIRST_WAITING", -1, (double)NotificationSettingsPanel.PulseNotifyOptions.FirstWaiter);
			// Each item's value is the PulseNotifyOptions member cast to double, listed
			// first-waiter then all-waiters. This matches the double values used by the combo
			// box's property specifier.
			mWhichNotifyComboBox.Items.Insert(-1, "ALL_WAITING", -1, (double)NotificationSettingsPanel.PulseNotifyOptions.AllWaiters);
			// Replaces the item keys with display text taken from the parent panel's resource
			// string category.
			mWhichNotifyComboBox.Localize(mParentPanel.ResourceStringCategory);

			// Register the editors.
			mNotificationNameExprEdit.PropertySpecifier = StepCollection.GetPropertySpecifier("NameOrRefExpr");
			mDataValueExprEdit.PropertySpecifier = StepCollection.GetPropertySpecifier("DataExpr");
			// The check box edits the step's ByRef property directly.
			mStoreByRefCheckBox.PropertySpecifier = StepCollection.GetPropertySpecifier("ByRef");
			// Maps the combo box to the PulseNotifyOpt property through the PulseNotifyOptions
			// enum, with AllWaiters given as the default value.
			mWhichNotifyComboBox.PropertySpecifier = new NotificationSettingsPanel.ComboBoxPropertySpecifier("PulseNotifyOpt",
				Translator, typeof(NotificationSettingsPanel.PulseNotifyOptions), (double)NotificationSettingsPanel.PulseNotifyOptions.AllWaiters);
			// Set the control attributes
			mNotificationNameExprEdit.RequiredTypes = (int)(DataTypeFlags.String|DataTypeFlags.NotificationRefCluster);
			mNotificationNameExprEdit.ErrorCheck = ErrorCheck.WarningCheck;
			// Unlike the name box, the data value may evaluate to any type; both boxes report
			// problems as warnings.
			mDataValueExprEdit.RequiredTypes = (int)DataTypeFlags.All;
			mDataValueExprEdit.ErrorCheck = ErrorCheck.WarningCheck;
		}
		#endregion

		#region Locating Step Properties 
		/// <summary>
		/// Registers controls with the GotoLocation API.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			// All four editors use the same CanGotoPulse predicate, so each is located only when
			// the selected steps' operation is Pulse.
			mParentPanel.RegisterControlForGotoLocation(mDataValueExprEdit,
				new PropertyLocationTable.BoolDelegate(CanGotoPulse));
			mParentPanel.RegisterControlForGotoLocation(mNotificationNameExprEdit,
				new PropertyLocationTable.BoolDelegate(CanGotoPulse));
			mParentPanel.RegisterControlForGotoLocation(mStoreByRefCheckBox,
				new PropertyLocationTable.BoolDelegate(CanGotoPulse));
			mParentPanel.RegisterControlForGotoLocation(mWhichNotifyComboBox,
				new PropertyLocationTable.BoolDelegate(CanGotoPulse));
		}

		private bool CanGotoPulse(StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			Double operation;
			// The operation is truncated to int before being compared with Pulse. The check fails when
			// the accessor cannot produce a value.
			return operationAccessor.TryGetValue(out operation) && (int)operation == (int)NotificationSettingsPanel.NotificationOptions.Pulse;
		}
		#endregion
		
		#region Refreshing the Controls 
		/// <summary>
		/// Updates the user interface with fresh data from the PropertyObject.
		/// </summary>
		/// <param name="context">
		/// An object that has all the properties that can edited in this user interface.
		/// </param>
		public void RefreshContents(PropertyObject context)
		{
			// Only the two expression boxes receive the context here; all four controls then
			// reread their values from their bound properties.
			mNotificationNameExprEdit.Context = context;
			mDataValueExprEdit.Context = context;
			mNotificationNameExprEdit.RefreshControlValue();
			mDataValueExprEdit.RefreshControlValue();
			mStoreByRefCheckBox.RefreshControlValue();
			mWhichNotifyComboBox.RefreshControlValue();
		}
		#endregion
	}
}

/*
 * Edits the settings of a notification step whose operation is Wait: a notification name or
 * reference expression, an expression that stores the received data, a which-notification
 * expression, and a timeout section. The constructor builds the layout. Initialize must then bind
 * these controls to step properties, including passing three timeout property specifiers to the
 * hosted TimeoutControl. RegisterControlForGotoLocation needs the parent panel stored by
 * Initialize, and it enables goto only while the selected steps' Operation equals the Wait option.
 * RefreshContents gives the expression boxes a property object, reloads them, and hands the same
 * object to the timeout control.
 */
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand;


namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NotificationWaitUserControl : UserControl
	{
		/// <summary>
		/// The Wait option of the panel's enum as an int, so CanGotoWait can compare it with the
		/// truncated numeric Operation value.
		/// </summary>
		private const int NotificationWaitOperation = (int)NotificationSettingsPanel.NotificationOptions.Wait;

		/// <summary>
		/// Set only in Initialize; the Engine and Translator properties and goto registration
		/// depend on it.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private TSLabel mStoreDataLabel;
		private TSExprTextBox mStoreDataExprEdit;
		private TSExprTextBox mWhichNotifyExprEdit;
		/// <summary>
		/// Owns the timeout-enabled and error-on-timeout checkboxes and the timeout expression;
		/// RegisterControlForGotoLocation reaches into it for those three inner controls.
		/// </summary>
		private TimeoutControl mTimeoutControl;
		private TSLabel mWhichNotifyLabel;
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

		public NotificationWaitUserControl()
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

		#region NotificationWaitUserControl Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationWaitUserControl));
			this.mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mStoreDataLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mStoreDataExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mWhichNotifyExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mWhichNotifyLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mTimeoutControl = new NationalInstruments.TestStand.StepTypeControls.TimeoutControl();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mStoreDataExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mWhichNotifyExprEdit)).BeginInit();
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
			this.mNotificationNameLabel.Size = new System.Drawing.Size(260, 32);
			this.mNotificationNameLabel.TabIndex = 0;
			this.mNotificationNameLabel.Text = "WAIT_NAME_REF_EXPRESSION";
			// 
			// mStoreDataLabel
			// 
			this.mStoreDataLabel.AutoSize = false;
			this.mStoreDataLabel.Location = new System.Drawing.Point(12, 54);
			this.mStoreDataLabel.Name = "mStoreDataLabel";
			this.mStoreDataLabel.Size = new System.Drawing.Size(260, 19);
			this.mStoreDataLabel.TabIndex = 0;
			this.mStoreDataLabel.Text = "STORE_DATA";
			// 
			// mStoreDataExprEdit
			// 
			this.mStoreDataExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.mStoreDataExprEdit.CommandDescription = "EDIT_STORE_DATA";
			this.mStoreDataExprEdit.DisplayString = "";
			this.mStoreDataExprEdit.Label = this.mStoreDataLabel;
			this.mStoreDataExprEdit.Location = new System.Drawing.Point(278, 54);
			this.mStoreDataExprEdit.Name = "mStoreDataExprEdit";
			this.mStoreDataExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mStoreDataExprEdit.OcxState")));
			this.mStoreDataExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mStoreDataExprEdit.TabIndex = 2;
			// 
			// mWhichNotifyExprEdit
			// 
			this.mWhichNotifyExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.mWhichNotifyExprEdit.CommandDescription = "EDIT_WHICH_NOTIFY";
			this.mWhichNotifyExprEdit.DisplayString = "";
			this.mWhichNotifyExprEdit.Label = this.mWhichNotifyLabel;
			this.mWhichNotifyExprEdit.Location = new System.Drawing.Point(278, 86);
			this.mWhichNotifyExprEdit.Name = "mWhichNotifyExprEdit";
			this.mWhichNotifyExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWhichNotifyExprEdit.OcxState")));
			this.mWhichNotifyExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mWhichNotifyExprEdit.TabIndex = 3;
			// 
			// mWhichNotifyLabel
			// 
			this.mWhichNotifyLabel.AutoSize = false;
			this.mWhichNotifyLabel.Location = new System.Drawing.Point(12, 86);
			this.mWhichNotifyLabel.Name = "mWhichNotifyLabel";
			this.mWhichNotifyLabel.Size = new System.Drawing.Size(260, 48);
			this.mWhichNotifyLabel.TabIndex = 0;
			this.mWhichNotifyLabel.Text = "WHICH_NOTIFY";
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
			this.mTimeoutControl.TabIndex = 7;
			// 
			// NotificationWaitUserControl
			// 
			this.Controls.Add(this.mWhichNotifyLabel);
			this.Controls.Add(this.mTimeoutControl);
			this.Controls.Add(this.mWhichNotifyExprEdit);
			this.Controls.Add(this.mStoreDataExprEdit);
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mStoreDataLabel);
			this.Controls.Add(this.mNotificationNameLabel);
			this.DoubleBuffered = true;
			this.Name = "NotificationWaitUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mStoreDataExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWhichNotifyExprEdit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Initialize(StepSettingsPanel parentPanel)
		{
			mParentPanel = parentPanel;

			mNotificationNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			mStoreDataExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");
			mWhichNotifyExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("WhichNotificationExpr");
			// The specifiers are passed in the order timeout enabled, timeout expression, error on
			// timeout.
			mTimeoutControl.Initialize(
                PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"), 
		        PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"), 
                PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));


			// Now initialize the expression controls
			mNotificationNameExprEdit.RequiredTypes = 780;
			// All three expression boxes use the non-null error check; the store-data box accepts
			// every data type flag.
			mNotificationNameExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ERRCHECK_NON_NULL;
			mStoreDataExprEdit.RequiredTypes = (int)NationalInstruments.TestStand.Interop.UI.DataTypeFlags.All;
			mStoreDataExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ERRCHECK_NON_NULL;
			mWhichNotifyExprEdit.RequiredTypes = 2;
			mWhichNotifyExprEdit.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.ERRCHECK_NON_NULL;
		}
		/// <summary>
		/// Registers six controls for goto, three of which live inside the timeout control, and all
		/// of them share the same Wait test.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, new PropertyLocationTable.BoolDelegate(CanGotoWait));
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, new PropertyLocationTable.BoolDelegate(CanGotoWait));
			mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoWait));
			mParentPanel.RegisterControlForGotoLocation(mStoreDataExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoWait));
			mParentPanel.RegisterControlForGotoLocation(mNotificationNameExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoWait));    
			mParentPanel.RegisterControlForGotoLocation(mWhichNotifyExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoWait));    
		}
		/// <summary>
		/// Truncates the double before comparing, so 1.9 compares as 1; an unreadable Operation
		/// value returns false, so no control becomes a goto target.
		/// </summary>
		private bool CanGotoWait(StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			double operation;
			if (operationAccessor.TryGetValue(out operation))
				return (int)operation == NotificationWaitOperation;
			else
				return false;
		}

		/// <summary>
		/// The timeout control receives the context through its own RefreshContents, not through
		/// RefreshControlValue, so its inner controls are updated there.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			mNotificationNameExprEdit.Context = context;
			mStoreDataExprEdit.Context = context;
			mWhichNotifyExprEdit.Context = context;

			mNotificationNameExprEdit.RefreshControlValue();
			mStoreDataExprEdit.RefreshControlValue();
			mWhichNotifyExprEdit.RefreshControlValue();
			mTimeoutControl.RefreshContents(context);
		}
	}
}

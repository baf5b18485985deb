/*
 * Provides the editor for a Create-notification step: a name expression, an already-exists
 * expression, a lifetime choice, and an object-reference expression that appears only when the
 * lifetime is UseObjectReference. Initialize stores the parent panel, fills and localizes the
 * combo box, and binds each control to a step property and required type; it must run before
 * RefreshContents or RegisterControlForGotoLocation. RefreshContents reloads the four controls and
 * then recomputes which lifetime controls are visible. A committed combo change triggers the same
 * recomputation. Every control is registered with a predicate that holds only when the selected
 * steps' Operation is Create.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using ComponentModelTypeDescriptor = System.ComponentModel.TypeDescriptor;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NotificationCreateUserControl : System.Windows.Forms.UserControl
	{
		#region Private members.

		private StepSettingsPanel mParentPanel = null;
		private TSExprTextBox mLifetimeExprEdit;
		private TSComboBox mLifetimeComboBox;
		private TSLabel mLifetimeLabel;
		private TSExprTextBox mAlreadyExistsExprEdit;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private TSLabel mAlreadyExistsLabel;
		private TSLabel mObjRefLabel;
		private System.ComponentModel.Container components = null;

		private Engine Engine
		{
			get { return this.mParentPanel.Engine; }
		}

		private ITranslator Translator
		{
			get { return this.mParentPanel.Translator; }
		}
		
		/// <summary>
		/// The numbers are not in declaration order: SameAsExecution is 3 and UseObjectReference is
		/// 2. These are the values stored as doubles in the combo items and compared in
		/// UpdateLifetimeVisibility, so renumbering would change which stored value maps to which
		/// option.
		/// </summary>
		public enum LifetimeOptions : int
		{
			SameAsSequence = 0,
			SameAsThread = 1,
			SameAsExecution = 3,
			UseObjectReference = 2
		}
		#endregion

		#region Public Properties.

		public TSExprTextBox NotificationNameExprEdit
		{
			get{return this.mNotificationNameExprEdit;}
		}
		#endregion

		#region Constructor..

		public NotificationCreateUserControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Member functions

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationCreateUserControl));
			this.mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mAlreadyExistsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mAlreadyExistsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mLifetimeExprEdit
			// 
			this.mLifetimeExprEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
			this.mLifetimeExprEdit.DisplayString = "";
			this.mLifetimeExprEdit.Label = this.mObjRefLabel;
			this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 111);
			this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
			this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
			this.mLifetimeExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mLifetimeExprEdit.TabIndex = 6;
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
			this.mLifetimeComboBox.TabIndex = 5;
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
			this.mAlreadyExistsExprEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mAlreadyExistsExprEdit.CommandDescription = "EDIT_ALREADY_EXISTS";
			this.mAlreadyExistsExprEdit.DisplayString = "";
			this.mAlreadyExistsExprEdit.Label = this.mAlreadyExistsLabel;
			this.mAlreadyExistsExprEdit.Location = new System.Drawing.Point(278, 54);
			this.mAlreadyExistsExprEdit.Name = "mAlreadyExistsExprEdit";
			this.mAlreadyExistsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAlreadyExistsExprEdit.OcxState")));
			this.mAlreadyExistsExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mAlreadyExistsExprEdit.TabIndex = 3;
			// 
			// mAlreadyExistsLabel
			// 
			this.mAlreadyExistsLabel.AutoSize = false;
			this.mAlreadyExistsLabel.Location = new System.Drawing.Point(12, 54);
			this.mAlreadyExistsLabel.Name = "mAlreadyExistsLabel";
			this.mAlreadyExistsLabel.Size = new System.Drawing.Size(260, 46);
			this.mAlreadyExistsLabel.TabIndex = 2;
			this.mAlreadyExistsLabel.Text = "ALREADY_EXISTS";
			// 
			// mNotificationNameExprEdit
			// 
			this.mNotificationNameExprEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.mNotificationNameLabel.Text = "NOTIFICATION_NAME_EXPRESSION";
			this.mNotificationNameLabel.UseMnemonic = false;
			// 
			// NotificationCreateUserControl
			// 
			this.Controls.Add(this.mLifetimeExprEdit);
			this.Controls.Add(this.mLifetimeComboBox);
			this.Controls.Add(this.mObjRefLabel);
			this.Controls.Add(this.mLifetimeLabel);
			this.Controls.Add(this.mAlreadyExistsExprEdit);
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mNotificationNameLabel);
			this.Controls.Add(this.mAlreadyExistsLabel);
			this.DoubleBuffered = true;
			this.Name = "NotificationCreateUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			this.ResumeLayout(false);

		}

		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;

			// Each item carries a resource key as its text and its enum value cast to double;
			// UpdateLifetimeVisibility later casts the selected value back to double.
			this.mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)LifetimeOptions.SameAsSequence);
			this.mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)LifetimeOptions.SameAsThread);
			this.mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)LifetimeOptions.SameAsExecution);
			this.mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)LifetimeOptions.UseObjectReference);
			// Localize translates the item keys using the parent panel's resource category, so it
			// needs mParentPanel, which is assigned above, and all items already inserted.
			this.mLifetimeComboBox.Localize(this.mParentPanel.ResourceStringCategory);

			this.mNotificationNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			this.mAlreadyExistsExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
			// The default lifetime, SameAsExecution, is passed along with the Lifetime specifier.
			this.mLifetimeComboBox.PropertySpecifier = new NotificationSettingsPanel.ComboBoxPropertySpecifier("Lifetime", this.Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsExecution);
			this.mLifetimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");

			// Each box gets its own type. The name here must be a string only, unlike the Clear
			// editor, which also accepts an object reference. The lifetime expression must be an
			// object reference, and the already-exists expression must be boolean.
			this.mNotificationNameExprEdit.RequiredTypes = (int)RequiredType.ReqTypeString;
			this.mNotificationNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheckBackground;
			this.mLifetimeExprEdit.RequiredTypes = (int)RequiredType.ReqTypeObjRef;
			this.mLifetimeExprEdit.ErrorCheck = ErrorCheck.ErrorCheckBackground;
			this.mAlreadyExistsExprEdit.RequiredTypes = (int)RequiredType.ReqTypeBoolean;
			this.mAlreadyExistsExprEdit.ErrorCheck = ErrorCheck.ErrorCheckBackground;
		}

		public void RefreshContents(PropertyObject context)
		{
			this.mNotificationNameExprEdit.Context = context;
			this.mAlreadyExistsExprEdit.Context = context;
			this.mLifetimeExprEdit.Context = context;
			this.mNotificationNameExprEdit.RefreshControlValue(); 
			this.mAlreadyExistsExprEdit.RefreshControlValue();
			this.mLifetimeComboBox.RefreshControlValue();
			this.mLifetimeExprEdit.RefreshControlValue(); 
			// Runs last because it reads the combo box's selection, which is only current after
			// the refresh above.
			UpdateLifetimeVisibility();
		}

		private void mLifetimeComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateLifetimeVisibility();
		}

		/// <summary>
		/// With no selection, both the expression box and its label are hidden. A selection whose
		/// text equals the translated UNKNOWN_VALUE also hides them. Otherwise the value is cast to
		/// double, then to int, and compared with UseObjectReference: for example, 2.0 shows the
		/// box and 3.0 (SameAsExecution) hides it. The label always follows the box.
		/// </summary>
		private void UpdateLifetimeVisibility()
		{
			if (this.mLifetimeComboBox.SelectedItemValue != null)
			{
				// This check must come before the cast below, because unboxing a non-double value
				// to double would throw.
				if (this.mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
				{
					this.mLifetimeExprEdit.Visible = false;
				}
				else
				{
					this.mLifetimeExprEdit.Visible = ((int)((double)this.mLifetimeComboBox.SelectedItemValue) == (int)LifetimeOptions.UseObjectReference);
				}
				this.mObjRefLabel.Visible = this.mLifetimeExprEdit.Visible;
			}
			else
			{
				this.mLifetimeExprEdit.Visible = false;
				this.mObjRefLabel.Visible = false;
			}
		}

		public void RegisterControlForGotoLocation()
		{
			this.mParentPanel.RegisterControlForGotoLocation(this.mLifetimeComboBox, new PropertyLocationTable.BoolDelegate(this.CanGotoCreate));
			this.mParentPanel.RegisterControlForGotoLocation(this.mLifetimeExprEdit, new PropertyLocationTable.BoolDelegate(this.CanGotoCreate));
			this.mParentPanel.RegisterControlForGotoLocation(this.mNotificationNameExprEdit, new PropertyLocationTable.BoolDelegate(this.CanGotoCreate));
			this.mParentPanel.RegisterControlForGotoLocation(this.mAlreadyExistsExprEdit, new PropertyLocationTable.BoolDelegate(this.CanGotoCreate));
		}

		/// <summary>
		/// Same rule as the Clear editor, but it matches Create; an Operation value that cannot be
		/// read gives false.
		/// </summary>
		private bool CanGotoCreate(StepCollection selectedSteps)
		{
			double operation;
			
			if (selectedSteps.GetPropertyAccessor("Operation").TryGetValue(out operation))
			{
				if ((int)operation == (int)NotificationSettingsPanel.NotificationOptions.Create)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
	}
}

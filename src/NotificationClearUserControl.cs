/*
 * Provides the editor for a Clear-notification step: a single expression box bound to the step's
 * NameOrRefExpr property, which accepts a string or an object reference and is checked for errors
 * in the background. Initialize stores the owning settings panel, and the Engine and Translator
 * properties read through that panel, so Initialize must run before
 * RegisterControlForGotoLocation. RefreshContents points the box at a property object and reloads
 * its value. Goto-location registration pairs the box with a predicate that holds only when the
 * selected steps' Operation is Clear.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using ComponentModelTypeDescriptor = System.ComponentModel.TypeDescriptor;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NotificationClearUserControl : System.Windows.Forms.UserControl
	{
		#region Private members.

		private StepSettingsPanel mParentPanel = null;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private System.ComponentModel.Container components = null;
		
		private Engine Engine
		{
			get{return this.mParentPanel.Engine;}
		}

		private ITranslator Translator
		{
			get{return this.mParentPanel.Translator;}
		}
		#endregion

		#region Public Properties.

		public TSExprTextBox NotificationNameExprEdit
		{
			get{return this.mNotificationNameExprEdit;}
		}			
		#endregion

		#region Constructor..

		public NotificationClearUserControl()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationClearUserControl));
			this.mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			this.SuspendLayout();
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
			this.mNotificationNameLabel.Size = new System.Drawing.Size(260, 37);
			this.mNotificationNameLabel.TabIndex = 0;
			this.mNotificationNameLabel.Text = "NOTIFICATION_NAME_REF_EXPRESSION";
			// 
			// NotificationClearUserControl
			// 
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mNotificationNameLabel);
			this.DoubleBuffered = true;
			this.Name = "NotificationClearUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			this.ResumeLayout(false);

		}

		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;
			// The box is bound by name to the step property, so the same specifier works for
			// whatever property object RefreshContents later supplies as context.
			this.mNotificationNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			// The two flags are OR'ed, so either a string or an object reference satisfies the
			// check, and the result is cast to int for the RequiredTypes property.
			this.mNotificationNameExprEdit.RequiredTypes = (int)(RequiredType.ReqTypeString | RequiredType.ReqTypeObjRef);
			this.mNotificationNameExprEdit.ErrorCheck = ErrorCheck.ErrorCheckBackground;
		}

		public void RegisterControlForGotoLocation()
		{
			this.mParentPanel.RegisterControlForGotoLocation(this.mNotificationNameExprEdit, new PropertyLocationTable.BoolDelegate(this.CanGotoClear));
		}

		/// <summary>
		/// Reads Operation as a double through the collection's accessor; if TryGetValue fails, the
		/// result is false. The value is cast to int before the enum comparison, so any fractional
		/// part is dropped.
		/// </summary>
		private bool CanGotoClear(StepCollection selectedSteps)
		{
			double operation;
			
			if (selectedSteps.GetPropertyAccessor("Operation").TryGetValue(out operation))
			{
				if ((int)operation == (int)NotificationSettingsPanel.NotificationOptions.Clear)
				{
					return true;
				}
			}
			return false;
		}

		public void RefreshContents(PropertyObject context)
		{
			// Context is set first so that RefreshControlValue reads the value from the new
			// property object.
			this.mNotificationNameExprEdit.Context = context;
			this.mNotificationNameExprEdit.RefreshControlValue(); 
		}
		#endregion
	}
}

/*
 * Edits a semaphore step whose operation is Release, using only an expression box bound to
 * NameOrRefExpr and a fixed warning label. Initialize ties the control to its parent
 * StepSettingsPanel and must come before RegisterControlForGotoLocation, which calls into that
 * panel. RefreshContents points the box at a step's property object and reloads its value.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class SemaphoreReleaseUserControl : UserControl
	{
		#region Non-Generated Fields
		/// <summary>
		/// Set only by Initialize. RegisterControlForGotoLocation and the Engine and Translator
		/// properties read through it, so they need Initialize to have run first.
		/// </summary>
		StepSettingsPanel mParentPanel = null;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mSemaphoreNameExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mSemaphoreNameLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mWarningLabel;
		#endregion

		#region Non-Generated Properties
		private Engine Engine
		{
			get
			{
				return this.mParentPanel.Engine;
			}
		}

		private ITranslator Translator
		{
			get
			{
				return this.mParentPanel.Translator;
			}
		}

		public NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox SemaphoreNameExprEdit
		{
			get
			{
				return mSemaphoreNameExprEdit;
			}
		}

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SemaphoreReleaseUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemaphoreReleaseUserControl));
			this.mSemaphoreNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mSemaphoreNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mWarningLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mSemaphoreNameExprEdit
			// 
			this.mSemaphoreNameExprEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.mSemaphoreNameExprEdit.CommandDescription = "EDIT_SEMAPHORE_NAME";
			this.mSemaphoreNameExprEdit.DisplayString = "";
			this.mSemaphoreNameExprEdit.Label = this.mSemaphoreNameLabel;
			this.mSemaphoreNameExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mSemaphoreNameExprEdit.Name = "mSemaphoreNameExprEdit";
			this.mSemaphoreNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSemaphoreNameExprEdit.OcxState")));
			this.mSemaphoreNameExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mSemaphoreNameExprEdit.TabIndex = 1;
			// 
			// mSemaphoreNameLabel
			// 
			this.mSemaphoreNameLabel.AutoSize = false;
			this.mSemaphoreNameLabel.Location = new System.Drawing.Point(12, 22);
			this.mSemaphoreNameLabel.Name = "mSemaphoreNameLabel";
			this.mSemaphoreNameLabel.Size = new System.Drawing.Size(260, 44);
			this.mSemaphoreNameLabel.TabIndex = 0;
			this.mSemaphoreNameLabel.Text = "SEMAPHORE_NAME_REF_EXPRESSION";
			// 
			// mWarningLabel
			// 
			this.mWarningLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.mWarningLabel.AutoSize = false;
			this.mWarningLabel.Location = new System.Drawing.Point(12, 54);
			this.mWarningLabel.Name = "mWarningLabel";
			this.mWarningLabel.Size = new System.Drawing.Size(583, 61);
			this.mWarningLabel.TabIndex = 0;
			this.mWarningLabel.Text = "WARNING";
			// 
			// SemaphoreReleaseUserControl
			// 
			this.Controls.Add(this.mSemaphoreNameExprEdit);
			this.Controls.Add(this.mWarningLabel);
			this.Controls.Add(this.mSemaphoreNameLabel);
			this.DoubleBuffered = true;
			this.Name = "SemaphoreReleaseUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Non-Generated Methods
		/// <summary>
		/// Binds the name box exactly as the get-status control does: the NameOrRefExpr property,
		/// the same required types and manual error checking. No property grid is built here.
		/// </summary>
		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;
			this.mSemaphoreNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");

			this.mSemaphoreNameExprEdit.RequiredTypes = 12;
			this.mSemaphoreNameExprEdit.ErrorCheck = ErrorCheck.kErrorCheckManual;
		}

		public void RegisterControlForGotoLocation()
		{
			mParentPanel.RegisterControlForGotoLocation(mSemaphoreNameExprEdit, new PropertyLocationTable.BoolDelegate(this.CanGotoRelease));
		}

		/// <summary>
		/// Returns true only when Operation is read and truncates to Release; a failed read or any
		/// other operation gives false.
		/// </summary>
		private bool CanGotoRelease(StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			double operationValue;
			return operationAccessor.TryGetValue(out operationValue) && (int)operationValue == (int)SemaphoreSettingsPanel.SemaphoreOptions.Release;
		}

		/// <summary>
		/// Sets the context before reloading, so the box shows the expression of the step just
		/// passed in.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			this.mSemaphoreNameExprEdit.Context = context;
			this.mSemaphoreNameExprEdit.RefreshControlValue();
		}
		#endregion
	}
}

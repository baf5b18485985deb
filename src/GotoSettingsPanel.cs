using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Settings panel for a Go To step, letting the user pick the destination step from a step
	/// list.
	/// </summary>
	public class GotoSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabel1;
		protected StepListComboBox mStepListCtrl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GotoSettingsPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mStepListCtrl = new NationalInstruments.TestStand.SeqEdit.Support.StepListComboBox();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(73, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "GOTO_DEST";
			// 
			// mStepListCtrl
			// 
			this.mStepListCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mStepListCtrl.BackColor = System.Drawing.Color.Transparent;
			this.mStepListCtrl.CommandDescription = "CHANGE_GOTO_DEST";
			this.mStepListCtrl.Label = this.tsLabel1;
			this.mStepListCtrl.Location = new System.Drawing.Point(11, 28);
			this.mStepListCtrl.Name = "mStepListCtrl";
			this.mStepListCtrl.ReadOnly = false;
			this.mStepListCtrl.Size = new System.Drawing.Size(713, 48);
			this.mStepListCtrl.TabIndex = 2;
			// 
			// GotoSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(217, 98);
			this.Controls.Add(this.mStepListCtrl);
			this.Controls.Add(this.tsLabel1);
			this.Name = "GotoSettingsPanel";
			this.ResourceStringCategory = "GOTO_STEP_TYPE";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void Initialize ()
		{
			base.Initialize();

			// Initializing a list control with Go To Step needs the small icons.
			mStepListCtrl.InitializeImageListHandle(Engine.SmallImageListEx);

			// The target is read through a custom action property specifier that reports every
			// step as editable.
			mStepListCtrl.PropertySpecifier = new GotoTargetPropertySpecifier();

			// Exclude Else and ElseIf steps from the list.
			string[] excludedStepTypes = new string[] { "NI_Flow_Else", "NI_Flow_ElseIf" };
			
			// Else and ElseIf steps are left out of the list, so they cannot be picked as a jump
			// destination.
			foreach (string stepType in excludedStepTypes)
				mStepListCtrl.ExcludeStepType(stepType);
		}

		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason) 
		{
			// Contents are set from the current selection before the value is refreshed, so the
			// shown value matches the selected steps.
			mStepListCtrl.SetContents(SelectedSteps);
			mStepListCtrl.RefreshControlValue();
		}
		
		/// <summary>
		/// This method should register any controls that should respond to changes when
		/// settings properties are goto'd on a property-by-property basis.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			RegisterControlForGotoLocation(mStepListCtrl);
		}

		#region IHelpSupport Members
		public string	HelpFilePath
		{
			get {return (string.Empty);}
		}
		
		public int HelpID
		{
			get {return (9193);}
		}
		#endregion
	}



	/// <summary>
	/// Overrides editability so the destination can always be changed, whatever the base specifier
	/// would decide.
	/// </summary>
	class GotoTargetPropertySpecifier : StepCustomTrueActionTargetByExprPropertySpecifier
	{
		public override bool IsEditable (object stepObject)
		{
			return true;
		}
	}

	/// <summary>
	/// Supplies the Go To tab's panel, icon and resource text expression to the step type edit
	/// dialog.
	/// </summary>
	class GotoTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel ()
		{
			return new GotoSettingsPanel();
		}

		public override string IconName
		{
			get {return ("goto.ico");}
		}

		public override string TextExpr
		{
			get {return ("ResStr(\"GOTO_STEP_TYPE\", \"TAB_TEXT\")");}
		}
	}
}

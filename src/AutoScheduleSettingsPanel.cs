using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Settings panel for the AutoSchedule step type.
	/// </summary>
	[System.CLSCompliant(false)]
	public class AutoScheduleSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        TSCheckBox mDisplayDescriptionCheckBox;
        TimeoutControl mTimeoutControl;

		public AutoScheduleSettingsPanel()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mDisplayDescriptionCheckBox = new TSCheckBox();
            this.mTimeoutControl = new TimeoutControl();
            this.SuspendLayout();
            // 
            // mDisplayDescriptionCheckBox
            // 
            this.mDisplayDescriptionCheckBox.CommandDescription = "CHANGE_DISPLAY_EXECUTION";
            this.mDisplayDescriptionCheckBox.Location = new System.Drawing.Point(16, 120);
            this.mDisplayDescriptionCheckBox.Name = "mDisplayDescriptionCheckBox";
            this.mDisplayDescriptionCheckBox.Size = new System.Drawing.Size(215, 17);
            this.mDisplayDescriptionCheckBox.TabIndex = 2;
            this.mDisplayDescriptionCheckBox.Text = "DISPLAY_EXECUTION_SCHEDULING";
            this.mDisplayDescriptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Location = new System.Drawing.Point(16, 25);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(721, 85);
            this.mTimeoutControl.TabIndex = 1;
            // 
            // AutoScheduleSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mDisplayDescriptionCheckBox);
            this.Name = "AutoScheduleSettingsPanel";
            this.ResourceStringCategory = "AUTOSCHEDULE_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sets up the UI controls in this settings panel.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

            // Property names must match the step type's fields exactly; a misspelt name binds the
            // control to nothing useful.
            mDisplayDescriptionCheckBox.PropertySpecifier = GetPropertySpecifier("DisplayRuntimeDescription");
            mTimeoutControl.Initialize( GetPropertySpecifier("TimeoutEnabled"), GetPropertySpecifier("TimeoutExpression"), GetPropertySpecifier("TimeoutIsRuntimeError"));
            // RequiredTypes is set after Initialize so the timeout control's own setup cannot
            // reset it; the value 2 is kept as given.
            mTimeoutControl.TimeoutExprEdit.RequiredTypes = 2;
		}

		/// <summary>
		/// Refreshes the UI controls in this settings panel.
		/// </summary>
		/// <param name="refreshReason">The reason the controls are being refreshed.</param>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
            // The edit context is cast with "as", so stepProperties is null when the context is
            // not a PropertyObject, and that null is passed on to the timeout control.
            PropertyObject stepProperties = SelectedSteps.EditManager.EditContext as PropertyObject;
            // The checkbox reads its value through the specifier bound in Initialize, so
            // Initialize must run before any refresh.
            mDisplayDescriptionCheckBox.RefreshControlValue();
            mTimeoutControl.RefreshContents(stepProperties);
		}

		/// <summary>
		/// This method is used by the main framework for automatically positioning controls that
		/// have been marked as GotoLocation resources.  It is called when GotoLocation is being
		/// initialized and only registers the control.  In order to respond to the GotoLocation,
		/// the panel has to implement GotoTarget.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
            // Each control registered here can be a GotoLocation target; a control left out cannot
            // be jumped to.
            base.RegisterControlForGotoLocation(mDisplayDescriptionCheckBox);
            // The timeout control is a composite, so its inner editor and checkboxes are
            // registered one by one rather than the container.
            base.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit);
            base.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox);
            base.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox);
        }

		#region IHelpSupport Members
		/// <summary>
		/// This method is required by IHelpSupport
		/// Returns the full path of the compiled HTML file associated with this component.
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				// An empty path means no help file is named here, so HelpID alone identifies the
				// topic.
				return string.Empty;
			}
		}

		/// <summary>
		/// This method is required by IHelpSupport
		/// Returns the HtmlHelp mapping number that associates this component with a topic in its 
		/// help file.
		/// </summary>
		public int HelpID
		{
            get
            {
                // The topic number must match the help mapping for this panel; changing it changes
                // which topic opens.
                return 9801;
            }
		}
		#endregion
	}
}

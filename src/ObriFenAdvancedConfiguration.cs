using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Extends StepTypeSettingsPanel to host the advanced configuration of the property loader step type.
	/// </summary>
	public class ObriFenAdvancedConfiguration : StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
	{
		/// <summary>
		/// All configuration UI lives in this hosted control. This panel forwards initialization,
		/// refresh, help and goto requests to it.
		/// </summary>
		private NationalInstruments.TestStand.PropertyLoaderUI.ObriFenAdvancedConfigurationControl mPropertyLoaderAdvancedConfigurationControl;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ObriFenAdvancedConfiguration()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Overridden to clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the managed components are disposed when called from Dispose. The finalizer
			// path skips them.
			if (disposing)
			{
				if (components != null) components.Dispose();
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
			this.mPropertyLoaderAdvancedConfigurationControl = new NationalInstruments.TestStand.PropertyLoaderUI.ObriFenAdvancedConfigurationControl();
			this.SuspendLayout();
			// 
			// mPropertyLoaderAdvancedConfigurationControl
			// 
			this.mPropertyLoaderAdvancedConfigurationControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mPropertyLoaderAdvancedConfigurationControl.AutoScroll = true;
			this.mPropertyLoaderAdvancedConfigurationControl.AutoScrollMinSize = new System.Drawing.Size(0, 155);
			this.mPropertyLoaderAdvancedConfigurationControl.Location = new System.Drawing.Point(0, 0);
			this.mPropertyLoaderAdvancedConfigurationControl.Name = "mPropertyLoaderAdvancedConfigurationControl";
			this.mPropertyLoaderAdvancedConfigurationControl.Size = new System.Drawing.Size(749, 227);
			this.mPropertyLoaderAdvancedConfigurationControl.TabIndex = 0;
			// 
			// PropertyLoaderAdvancedConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mPropertyLoaderAdvancedConfigurationControl);
			this.Name = "ObriFenAdvancedConfiguration";
			this.ResourceStringCategory = "PROPERTY_LOADER_STEP_TYPE";
			this.ResumeLayout(false);
		}
		#endregion

		protected override void Initialize()
		{
			// The base initialization runs before the hosted control receives this panel.
			base.Initialize ();

			mPropertyLoaderAdvancedConfigurationControl.Initialize(this);
		}
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason) 
		{
			// The base RefreshContents is not called. Only the hosted control is refreshed.
			mPropertyLoaderAdvancedConfigurationControl.RefreshContents(refreshReason);
		}
		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			// The base appearance is applied first, then the hosted control updates its own.
			mPropertyLoaderAdvancedConfigurationControl.RefreshAppearance();
		}
		protected override void RegisterForGotoLocation()
		{
			//No specific gotolocation
		}

		#region IHelpSupport Members

		/// <summary>
		/// The help topic is chosen by the hosted control.
		/// </summary>
		public int HelpID
		{
			get
			{
				return mPropertyLoaderAdvancedConfigurationControl.HelpID;
			}
		}

		/// <summary>
		/// An empty path is returned, so no panel-specific help file is named here.
		/// </summary>
		public string HelpFilePath
		{
			get
			{
				return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Returns the location of the child control that has focus, as determined by the
        /// hosted advanced configuration control.
        /// </summary>
        /// <param name="childControls">The stack of child controls leading to the focused control.</param>
        public override object GetChildLocation(System.Collections.Stack childControls)
        {
            // The location object is opaque here. Only the hosted control's GotoChildControl
            // interprets it.
            return mPropertyLoaderAdvancedConfigurationControl.GetChildLocation(childControls);
        }

        /// <summary>
        /// Goes to the childLocation by changing focus to the proper child control.
        /// </summary>
        /// <param name="childLocation">The childLocation to go to which was retrieved from GetChildLocation.</param>
        /// <param name="selectionStart">The start of the selected text.</param>
        /// <param name="selectionLength">The length of the selection.</param>
        public override Component GotoChildControl(object childLocation, 
                        ref int selectionStart, ref int selectionLength)
        {
            // The selection bounds pass through by reference, so the hosted control may adjust
            // them.
            return mPropertyLoaderAdvancedConfigurationControl.GotoChildControl(childLocation, 
                                                    ref selectionStart, ref selectionLength);
        }
    }
}

/*
 * Hosts one ObriFenConfigurationControl that fills the panel and passes each panel-level host call
 * on to it: initialization, content refresh, appearance refresh, go-to-location registration and
 * child-location lookup and navigation. The control is created in InitializeComponent, which runs
 * in the constructor, so it exists before any of these calls arrive. For help, the panel gives a
 * fixed help ID and an empty file path.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.PropertyLoaderUI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class ObriFenConfiguration : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
	{
		#region Private Member Variables

		/// <summary>
		/// The single hosted control; every overridden panel method below delegates to it.
		/// </summary>
		private ObriFenConfigurationControl	mPropertyLoaderConfigurationControl;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Construction and destruction

		public ObriFenConfiguration()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when disposing is
			// false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Generated Component Designer code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mPropertyLoaderConfigurationControl = new ObriFenConfigurationControl();
			this.SuspendLayout();
			// 
			// mPropertyLoaderConfigurationControl
			// 
			this.mPropertyLoaderConfigurationControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			this.mPropertyLoaderConfigurationControl.AutoScroll = true;
			this.mPropertyLoaderConfigurationControl.AutoScrollMinSize = new Size(0, 155);
			this.mPropertyLoaderConfigurationControl.Location = new Point(0, 0);
			this.mPropertyLoaderConfigurationControl.Name = "mPropertyLoaderConfigurationControl";
			this.mPropertyLoaderConfigurationControl.Size = new Size(749, 225);
			this.mPropertyLoaderConfigurationControl.TabIndex = 0;
			// 
			// ObriFenConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mPropertyLoaderConfigurationControl);
			this.Name = "ObriFenConfiguration";
			this.ResourceStringCategory = "PROPERTY_LOADER_STEP_TYPE";
			this.ResumeLayout(false);

		}
		#endregion

		#region StepTypeSettingsPanel overridden methods
		protected override void Initialize()
		{
			// The base panel is initialized before the control receives this panel, so base setup
			// is done first.
			base.Initialize ();
            mPropertyLoaderConfigurationControl.Initialize(this);
		}

		protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
		{
			// Only the control is refreshed; the base RefreshContents is not called here.
			mPropertyLoaderConfigurationControl.RefreshContents( refreshReason );
		}

		public override void RefreshAppearance()
		{
			base.RefreshAppearance ();
			// The base appearance is refreshed before the hosted control's.
			mPropertyLoaderConfigurationControl.RefreshAppearance();			
		}

		protected override void RegisterForGotoLocation()
		{
			mPropertyLoaderConfigurationControl.RegisterForGotoLocation();
		}
		#endregion

		#region IHelpSupport Members

		public int HelpID
		{
			get
			{				
				return 2811;
			}
		}

		public string HelpFilePath
		{
			get
			{
				return string.Empty;
			}
		}

		#endregion

		#region	Overriding goto control 

		/// <summary>
		/// The location object returned here is the value later passed back to GotoChildControl.
		/// </summary>
		public override object GetChildLocation( System.Collections.Stack childControls )
		{			
			return mPropertyLoaderConfigurationControl.GetChildLocation(childControls);
		}

		public override System.ComponentModel.Component GotoChildControl( object childLocation, ref int selectionStart, ref int selectionLength )
		{
			// The selection values are passed by reference, so the control can set which range to
			// select in the control it returns.
			return mPropertyLoaderConfigurationControl.GotoChildControl(childLocation, ref selectionStart, ref selectionLength );
		}

		#endregion
	}
}

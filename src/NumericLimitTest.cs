using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Test limits editor panel for NumericLimit test steps. It works
	/// with built-in StepSettingsPanel TabInfo.  Derieved from 
	/// the StepTypeSettingsPanel, which contains a base implementation
	/// of the StepSettingsPanel interface that is required for all
	/// Sequence Editor settings panels.
	/// </summary>
	internal class NumericLimitTest : StepTypeSettingsPanel, IHelpSupport
	{
		private NumLimitUserControl mNumLimitUserControl;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor for the settings panel.
		/// </summary>
		public NumericLimitTest()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.mNumLimitUserControl = new NationalInstruments.TestStand.StepTypeControls.NumLimitUserControl();
			this.SuspendLayout();
			// 
			// mNumLimitUserControl
			// 
			this.mNumLimitUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mNumLimitUserControl.Location = new System.Drawing.Point(5, 5);
			this.mNumLimitUserControl.Name = "mNumLimitUserControl";
			this.mNumLimitUserControl.ReadOnly = false;
			this.mNumLimitUserControl.Size = new System.Drawing.Size(742, 220);
			this.mNumLimitUserControl.TabIndex = 0;
			// 
			// NumericLimitTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mNumLimitUserControl);
			this.Name = "NumericLimitTest";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ResourceStringCategory = "NUMERIC_LIMIT_STEP_TYPE";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Override this method if you need to do some special processing
		/// when the panel is instantiated.  This is called as soon as the
		/// panel is created, and thus before any steps are selected.  This method
		/// is optional.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// The false and the null arguments set this control up for the single-measurement
			// numeric limit step, not the multiple-measurement variant.
			mNumLimitUserControl.Initialize(this, false, null, null);
		}

		/// <summary>
		/// Override this method to register a control for Go To Location command
		/// using the base.RegisterControlForGotoLocation method.  If possible,
		/// overriding this method only and passing the ISupportsFindLocation to
		/// base.RegisterControlForGotoLocation is preferred to using the FindLocation
		/// method below.  Optional method.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Go To Location uses the property list of the embedded control, because the settings
			// are shown there and not on the panel itself.
			base.RegisterControlForGotoLocation(mNumLimitUserControl.PropertyListManager);
		}

		/// <summary>
		///  Override this method to handle FindLocation in a custom way.  It is called
		///  by the Sequnece Editor when it is attempting to locate a specific
		///  setting in a settings panel.  Only override this if FindLocation is
		///  not already supported by your custom settings panel and it is not
		///  possible to do so in a custom way. Be sure to call base.FindLocation
		///  if you do not find the setting in <i>your</i> code! Optional method.
		/// </summary>
		/// <param name="lookupString">lookupString to use to find control</param>
		/// <param name="element">PropertyObjectElements; indicates if reading from the in-memory model or the file</param>
		/// <returns>a LocationSpec that corresponds to the specified lookupString, if nothing found null</returns>
		public override LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			// if NumericLimit - UserControl supports FindLocation, then do not call the Base class implementation
			LocationSpec retLocation = mNumLimitUserControl.FindLocation(lookupString, element);
			// A location found by the embedded control takes precedence; the base search runs only
			// when that control returns null.
			if (retLocation != null) return retLocation;

			// if none of the control supports FindLocation, then call the Base class implementation.
			return base.FindLocation(lookupString, element);
		}

		/// <summary>
		/// Override this method if you need to do some special processing
		/// to refresh the user interface when the panel becomes visible.
		/// See the .Net documentation of the OnVisibleChanged event for
		/// help on determining when this occurs.  This method is optional.
		/// </summary>
		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			// The embedded control is refreshed after the base class, so it redraws with the
			// panel's updated appearance.
			mNumLimitUserControl.RefreshAppearance();
		}

		/// <summary>
		/// Called when the contents of your settings panel should be
		/// refreshed, such as when your panel becomes active or
		/// when the selected step changes.
		/// Override this method to show the current step settings.
		/// </summary>
		/// <param name="refreshReason">Reason for refresh</param>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// The edit context is cast with "as", so anything that is not a PropertyObject reaches
			// the control as null.
			mNumLimitUserControl.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		#region IHelpSupport Members

		/// <summary>
		/// Indicates the filename (including full path) of the Help file that you have created for this
		/// custom settings panel. This method is optional.
		/// You can have each of your modules display a separate help file by defining different
		/// file names in each of your modules. All the tabinfo's in a given step type can share a help
		/// file by defining the same filepath in both tabinfos.
		/// </summary>
		public string HelpFilePath
		{
			// An empty path means no custom help file is given for this panel.
			get { return string.Empty; }
		}

		/// <summary>
		/// Defines the HelpID for the current active tab. This is useful if you need context-sensitive help
		/// in your settings panel module. This HelpID is automatically sent to
		/// your help file when Help > Step Help or  F1 is pressed. This method is optional.
		/// </summary>
		public int HelpID
		{
			// This help ID identifies the limits panel; the data source panel uses a different
			// one.
			get { return 9209; }
		}
		#endregion
	}
}

/*
 * Supplies step-editor tabs for two step types: a wait-options tab for the call-executable step
 * and a tab for configurable steps. ConfigurableStepSettingsPanel is a thin shell: each
 * settings-panel callback it overrides is passed on to one embedded ConfigurableStepUserControl,
 * which also supplies the help path and help ID. In Initialize, base setup runs first and the
 * panel then hands itself to that control. ConfigurableStepTabInfo reads its caption per step from
 * the step's auto-props settings instead of a resource string.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	#region CallExecutableWaitOptionsTabInfo Class
	/// <summary>
	/// The suppression silences the code-analysis warning that this internal class is never
	/// constructed; nothing in this file creates it with new.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	internal class CallExecutableWaitOptionsTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
	{
        // See NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo for the interface that this component should implement.
        #region Overrides and Properties

        public override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
		{
			// A new panel is returned on each call, and the tab info keeps no reference to it.
			return new CallExecutableWaitOptionsPanel();
		}

		public override string IconName
		{
			get
			{
				return "execstep.ico";
			}
		}

		public override string TextExpr
		{
			get
			{
				// This is an expression, not literal text: ResStr looks up the
				// WAIT_OPTIONS_TAB_TEXT entry in the CALL_EXECUTABLE_STEP_TYPE resource category
				// when the tab caption is evaluated.
				return @"ResStr(""CALL_EXECUTABLE_STEP_TYPE"", ""WAIT_OPTIONS_TAB_TEXT"")";
			}
		}

		#endregion // Overrides and Properties
	}
	#endregion // CallExecutableWaitOptionsTabInfo Class

	#region ConfigurableStepSettingsPanel Class
	/// <summary>
	/// Provides the settings panel using which the configurable step can be configured
	/// </summary>
	public class ConfigurableStepSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
	{
        #region Constructor

        public ConfigurableStepSettingsPanel()
		{
			InitializeComponent();
		}

        #endregion

        #region Overrides and Properties
        protected override void Initialize()
		{
			base.Initialize();

			// The control receives this panel, so it works on the step through the panel's state
			// once base initialization has run.
			mConfigurableStepSettingsControl.Initialize(this);
		}

		/// <summary>
		/// Refresh is handed wholly to the control; base.RefreshContents is not called here.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			mConfigurableStepSettingsControl.RefreshContents(refreshReason);
		}

		protected override void RegisterForGotoLocation()
		{
			mConfigurableStepSettingsControl.RegisterForGotoLocation();
		}

		/// <summary>
		/// Find, child-location and goto-child requests are all answered by the control, because it
		/// owns every child control of the panel.
		/// </summary>
		public override SeqEdit.Support.LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			return mConfigurableStepSettingsControl.FindLocation(lookupString, element);
		}

		public override object GetChildLocation(System.Collections.Stack childControls)
		{
			return mConfigurableStepSettingsControl.GetChildLocation(childControls);
		}

		public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			return mConfigurableStepSettingsControl.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
		}
		#endregion

		#region IHelpSupport Members

		public string HelpFilePath
		{
			// Neither help value is a constant; both are asked of the control each time they are
			// read.
			get { return mConfigurableStepSettingsControl.GetHelpFilePath(); }
		}

		public int HelpID
		{
			// The cast turns whatever numeric or enum type the control returns into the int that
			// IHelpSupport.HelpID requires.
			get { return (int)mConfigurableStepSettingsControl.GetHelpFileId(); }
		}

		#endregion

		#region Windows Forms Designer Generated Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mConfigurableStepSettingsControl = new NationalInstruments.TestStand.SeqEdit.Support.ConfigurableStepUserControl();
			this.SuspendLayout();
			// 
			// mConfigurableStepSettingsControl
			// 
			this.mConfigurableStepSettingsControl.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.mConfigurableStepSettingsControl.AutoScroll = true;
			this.mConfigurableStepSettingsControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.mConfigurableStepSettingsControl.Location = new System.Drawing.Point(0, 0);
			this.mConfigurableStepSettingsControl.Name = "mConfigurableStepSettingsControl";
			this.mConfigurableStepSettingsControl.Size = new System.Drawing.Size(692, 439);
			this.mConfigurableStepSettingsControl.TabIndex = 0;
			// 
			// ConfigurableStepSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mConfigurableStepSettingsControl);
			this.Name = "ConfigurableStepSettingsPanel";
			this.ResourceStringCategory = "AUTO_PROPS_STEP_SETTINGS";
			this.Size = new System.Drawing.Size(692, 439);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Fields
		private System.ComponentModel.IContainer components;
		private NationalInstruments.TestStand.SeqEdit.Support.ConfigurableStepUserControl mConfigurableStepSettingsControl;
		#endregion
	}
	#endregion // class ConfigurableStepSettingsPanel

	#region ConfigurableStepTabInfo class
	internal class ConfigurableStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfoEx
	{
		/// <summary>
		/// The Ex base class calls this instead of CreatePanel; each call builds a fresh panel.
		/// </summary>
		protected override SeqEdit.Support.StepSettingsPanel DoCreatePanel()
		{
			return new ConfigurableStepSettingsPanel();
		}

		 public override string TextExpr
		{
			get
			{
				string TabString = null;
				// The step's auto-props settings object is the source of the caption, so two
				// configurable steps can show different tab text.
				NationalInstruments.TestStand.Interop.API.PropertyObject psVal = NationalInstruments.TestStand.SeqEdit.Support.AutoPropsUtilities.GetAutoPropsStepSettings(Step);
				if (psVal != null)
					TabString = psVal.GetValString("TabText", 0x301F8);
				return TabString;
			}
		}
	}
	#endregion ConfigurableStepTabInfo
}

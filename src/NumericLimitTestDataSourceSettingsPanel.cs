using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// A customized settings panel for the C# Sample. This panel implements
	/// StepSettingsPanel to be part of the built-in TestStand Sequence Editor
	/// architecture. All of the necessary panel code in the is this file, however
	/// there is a resource file  which this panel uses for all end-user visible
	/// strings.
	/// </summary>
	public class NumericLimitTestDataSourceSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabelDataSource;
		private TSExprTextBox mDataSourceExprTextBox;
		private IContainer components = null;
		/// <summary>
		/// This field is public and is replaced on every quick-select click, so outside holders of
		/// an old reference would see a disposed menu.
		/// </summary>
		public ContextMenuStrip mContextMenuDataSource;

		public const string _Parameters = "Parameters";
		public const string _Locals = "Locals";
		public const string _FileGlobals = "FileGlobals";
		public const string _StationGlobals = "StationGlobals";
		public const string _RunState = "RunState";
		public const string _Step = "Step";
		public const string _Sequence = "Sequence";
		public const string _SetupProp = "Setup";
		public const string _MainProp = "Main";
		public const string _CleanupProp = "Cleanup";

		/// <summary>
		/// The string defines the type of NumericMeasurement.  Refer to the NumericLimitTest.seq
		/// sequence in the TestStand StepTypes\NumericLimitTest folder
		/// to see how the value of NumericMeasurement is defined.
		/// </summary>
		public const string _NumericMeasurement = "NumericLimitTest";
		/// <summary>
		/// Names the multiple-measurement step type, alongside _NumericMeasurement for the
		/// single-measurement step.
		/// </summary>
		public const string _MultiNumericMeasurement = "NI_MultipleNumericLimitTest";

		/// <summary>
		/// The context menu label for bringing up the data sources for the
		/// specific data source. So the user for example can select from Step.Result or
		/// RunState.Main.MyNumeric.Value in the DataSource field.
		/// </summary>
		public const int quickSelectionButton = 1000;

		/// <summary>
		/// Constructor - Initializes a new instance of the NumericLimitTestDataSourceSettingsPanel class.
		/// </summary>
		public NumericLimitTestDataSourceSettingsPanel()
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericLimitTestDataSourceSettingsPanel));
			this.tsLabelDataSource = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDataSourceExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mContextMenuDataSource = new System.Windows.Forms.ContextMenuStrip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).BeginInit();
			this.SuspendLayout();
			// 
			// tsLabelDataSource
			// 
			this.tsLabelDataSource.BackColor = System.Drawing.Color.Transparent;
			this.tsLabelDataSource.Location = new System.Drawing.Point(8, 15);
			this.tsLabelDataSource.Name = "tsLabelDataSource";
			this.tsLabelDataSource.Size = new System.Drawing.Size(126, 13);
			this.tsLabelDataSource.TabIndex = 0;
			this.tsLabelDataSource.Text = "DATA_SOURCE_LABEL";
			// 
			// mDataSourceExprTextBox
			// 
			this.mDataSourceExprTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.mDataSourceExprTextBox.CommandDescription = "EDIT_DATA_SOURCE";
			this.mDataSourceExprTextBox.DisplayString = "";
			this.mDataSourceExprTextBox.HighlightNonDefaultValues = true;
			this.mDataSourceExprTextBox.Label = this.tsLabelDataSource;
			this.mDataSourceExprTextBox.Location = new System.Drawing.Point(8, 31);
			this.mDataSourceExprTextBox.Name = "mDataSourceExprTextBox";
			this.mDataSourceExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDataSourceExprTextBox.OcxState")));
			this.mDataSourceExprTextBox.Size = new System.Drawing.Size(736, 184);
			this.mDataSourceExprTextBox.TabIndex = 1;
			this.mDataSourceExprTextBox.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mDataSourceExprTextBox_ButtonClick);
			// 
			// mContextMenuDataSource
			// 
			this.mContextMenuDataSource.Font = this.Font;
			this.mContextMenuDataSource.Name = "mContextMenuDataSource";
			this.mContextMenuDataSource.ShowImageMargin = false;
			this.mContextMenuDataSource.Size = new System.Drawing.Size(36, 4);
			// 
			// NumericLimitTestDataSourceSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tsLabelDataSource);
			this.Controls.Add(this.mDataSourceExprTextBox);
			this.Name = "NumericLimitTestDataSourceSettingsPanel";
			this.ResourceStringCategory = "NUMERIC_LIMIT_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Panel Initialize and Refresh functions
		/// <summary>
		/// Override this method if you need to do some special processing
		/// when the panel is instantiated.  This is called as soon as the
		/// panel is created, and thus before any steps are selected.  This method
		/// is optional.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Loads a small right-facing-chevron icon to display for the quick-selection button on the bottom right corner of Data Source field.
			mDataSourceExprTextBox.SetCustomIcon(@"NI_SequenceEditor\StepSettings\RightChevron.ico", quickSelectionButton);

			// Use the specifier to define how the tsExprTextBox reads the property.
			mDataSourceExprTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataSource", PropertyObjectElements.PropertyObjectElement_Value);
						
			// Enable localization of the context menu for the expression edit control.
			mDataSourceExprTextBox.Localize("NUMERIC_LIMIT_STEP_TYPE");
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
			PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
			// The context must be set before RefreshControlValue so the value is read from the
			// step now selected.
			mDataSourceExprTextBox.Context = stepObject;
			
			// Retrieves the current DataSource value from the TestStand step object, and displays it in Data Source field
			mDataSourceExprTextBox.RefreshControlValue();
		}
		#endregion		

		#region Support Functions

		/// <summary>
		/// Override this method to register a control for Go To Location command
		/// using the base.RegisterControlForGotoLocation method.  If possible,
		/// overriding this method only and passing the IPropertyBindable to
		/// base.RegisterControlForGotoLocation is preferred to using the FindLocation
		/// method below.  Optional method.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			base.RegisterControlForGotoLocation(mDataSourceExprTextBox);
		}

		/// <summary>
		/// This method handles the button click event of the data source (ExpressionEdit) control and 
		/// it is triggered when data source control quick-selection icon is clicked by the user.
		/// It displays a menu presenting the most commonly used data source values.
		/// Selecting a value you desired from the menu puts the value into the data source control.
		/// </summary>
		private void mDataSourceExprTextBox_ButtonClick(object sender, _ExpressionEditEvents_ButtonClickEvent e)
		{
			// Check that the user has clicked on the "Quick Selection" (<) button. That is the button with the Kind = quickSelectionButton.
			if (e.btn.Kind == quickSelectionButton)
			{
				// Get the position of the button, so that the computed list of data sources can be position correctly on the data source control.
				Win32Interop.RECT buttonRect = new Win32Interop.RECT();
				// The native handle of the button is used to find its screen rectangle, so the
				// menu opens at the button.
				HandleRef hButtonRef = new HandleRef(e.btn, new IntPtr(e.btn.hWnd));
				Win32Interop.WindowsFunction.GetWindowRect(hButtonRef, out buttonRect);
				Point pt = buttonRect.Center;

				// compute a list of the data sources.
				ResetDataSourceContextMenu();
				IList defaultValues = new List<String>();

				PropertyObject stepObject = SelectedSteps.EditManager.EditContext as PropertyObject;
				String defaultValue = (String)SelectedSteps.GetPropertyAccessor(mDataSourceExprTextBox.PropertySpecifier).DefaultValue;
				// The step's default data source goes into the list passed to the menu builder;
				// when there is no default, the list stays empty.
				if (defaultValue != null)
					defaultValues.Add(defaultValue);

				DataSourceContextMenuUtility.BuildDataSourceContextMenu(mContextMenuDataSource, new System.EventHandler(this.item_Click),
					stepObject, true, defaultValues);

				// display the menu
				mContextMenuDataSource.Show(pt);
			}
		}

		/// <summary>
		/// Builds the list of data sources that appear when the user clicks on the
		/// "Quick Select" menu icon on the data source field.
		/// </summary>
		private void ResetDataSourceContextMenu()
		{
			// The old menu is disposed before a new one is made, so menus from earlier clicks do
			// not pile up.
			mContextMenuDataSource.Dispose();
			mContextMenuDataSource = null;
			// The new menu is created in the components container, so the panel's Dispose releases
			// it as well.
			mContextMenuDataSource = new ContextMenuStrip(components);
			mContextMenuDataSource.Font = this.Font;
			mContextMenuDataSource.Name = "mContextMenuDataSource";
			mContextMenuDataSource.ShowImageMargin = false;
			mContextMenuDataSource.Size = new System.Drawing.Size(36, 4);
		}		

		/// <summary>
		/// Called when someone clicks on a menu item in the context menu.
		/// </summary>
		/// <param name="sender">Source of the event</param>
		/// <param name="e">Event properties indicating the clicked menu item.</param>
		private void item_Click(object sender, EventArgs e)
		{
			// Change the DataSource string.
			ToolStripMenuItem mi = (ToolStripMenuItem)sender;
			// Typecast as Object explicitly to select the SetControlValue(Object) specialization instead of SetControlValue(PropertyObject).
			mDataSourceExprTextBox.SetControlValue((Object)mi.Text);
		}

		#endregion	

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
			get { return string.Empty; }
		}

		/// <summary>
		/// Defines the HelpID for the current active tab. This is useful if you need context-sensitive help
		/// in your settings panel module. This HelpID is automatically sent to
		/// your help file when Help > Step Help or  F1 is pressed. This method is optional.
		/// </summary>
		public int HelpID
		{
			// This help ID identifies the data source panel; the limits panel uses 9209.
			get { return 9210; }
		}
		#endregion
	}
}

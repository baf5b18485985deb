/*
 * Provides the step-settings panel for a message-popup step type: it binds controls to the
 * selected steps' response options (enable, initial response, max length, visible lines, response
 * font) and file-display options (show file, source, path, imported name and data). Initialize
 * binds each control to a property path and fills the combo boxes, RefreshContents pulls current
 * values from the selected steps, and UpdateVisible and UpdateEnable then show or hide and enable
 * or disable controls from those values. CommittedValue handlers re-run the same update methods
 * after each user change. Writes that happen outside a bound control go through paired EditManager
 * BeginEdit and EndEdit calls. mExprEditSelected carries the clicked expression box from the
 * button handler to the font menu handlers.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
	#region Using Directives
	
	using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.Interop.UI;
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.TSUtils;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	#endregion
	
	public class MessagePopupOptionsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		/// <summary>
		/// Static, so every panel instance shares one specifier; the import handler writes the
		/// file's bytes through it.
		/// </summary>
		private static ImportFilePropertySpecifier mImportSpecifier = new ImportFilePropertySpecifier();
		
		/// <summary>
		/// Numeric codes held in FileData.Source, compared as doubles because the property value
		/// and combo item values are doubles.
		/// </summary>
		private const double FILE = 0.0;
		private const double STEP = 1.0;
		private const double FILE_BY_EXPR = 2.0;
		/// <summary>
		/// Set by mInitialResponseExpr_ButtonClick and then read by the three menu handlers, so
		/// those handlers assume a button click has already stored the sender here.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExprEditSelected;
		
		#region Windows Form Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mInitialResponseExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mEnableResponseCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mInitResponseLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mMaxStringLenLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mMaxResponseTextBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mMaxResponseTextBoxContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mVisibleLinesComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mNumLinesVisibleLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mDisplayFileCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mFileSourceComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mFileSourceLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.PathControl mPathControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mFilePathLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mFilePathExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mImportedFileNameLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mImportedFileDisplay;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mImportedFileDisplayContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSButton mImportButton;
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mResponseGroupBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSPanel mResponsePanel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mFileDisplayGroupBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSPanel mDisplayFilePanel;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MessagePopupOptionsPanel() 
		{
			// Builds only the layout; property binding and combo contents wait for Initialize.
			InitializeComponent();
		}

		/// <summary>
		/// Runs base initialization first, then binds each control to a property path on the
		/// selected steps, fills the combo boxes and scales the scroll area for the screen DPI.
		/// </summary>
		protected override void Initialize() 
		{
			base.Initialize ();
			
			// Initialize the Response property
			mEnableResponseCheckBox.PropertySpecifier = new EnableResponsePropertySpecifier();
			mInitialResponseExpr.PropertySpecifier = new ResponsePropertySpecifier();
			mMaxResponseTextBox.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("MaxResponseLength");
			mVisibleLinesComboBox.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("NumberLines");
			
			// Initialize the FileData property
			mDisplayFileCheckBox.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("FileData.ShowFile");
			mFileSourceComboBox.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("FileData.Source");
			mPathControl.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("FileData.Path");
			// Both mPathControl and mFilePathExpr edit FileData.Path; UpdateVisible shows at most
			// one of them, chosen by the file source.
			mFilePathExpr.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("FileData.Path");
			mImportedFileDisplay.PropertySpecifier = 
				PropertyObjectCollectionBase.GetPropertySpecifier("FileData.Name");
			
			// Fill visible lines combo box
			for (int i = 1; i <= 20; i++)
			{
				// Each entry's value equals its number, so a NumberLines value from 1 to 20
				// selects the matching entry.
				mVisibleLinesComboBox.Items.Insert (-1, MiscUtil.IntToString (i, true), -1, (double) i);
			}
			
			// Fill the file source combo box
			mFileSourceComboBox.Items.Insert (-1, "FILE", -1, FILE);
			// Items carry their code as their value, so FILE_BY_EXPR can sit second in the list
			// even though its code is 2.0.
			mFileSourceComboBox.Items.Insert (-1, "FILE_BY_EXPR", -1, FILE_BY_EXPR);
			mFileSourceComboBox.Items.Insert (-1, "STEP", -1, STEP);
			// The item texts are resource keys, localized under the step type's string category.
			mFileSourceComboBox.Localize ("MESSAGE_POPUP_STEP_TYPE");
			mPathControl.FileDialogOptions.Title = Translator.Translate ("SELECT_FILE");
			// The same filter string is built again in mImportButton_Click; change both together.
			mPathControl.FileDialogOptions.Filter = 
				Translator.Translate ("GRAPHIC_FILES") + "|*.gif;*.bmp;*.ico;*.jpg;*.jpeg;*.png|" + 
				Translator.Translate ("WEB_PAGE_FILES") + 
				"|*.htm;*.html;*.xhtml;*.shtml;*.mht;*.mhtml;*.txt;*.xml;*.asp||";

			// Set the buttons' tooltips
			mInitialResponseExpr.Buttons.GetItem (1000, SpecifyExpressionEditButton.SpecifyExpressionEditButton_ByKind).ToolTipText =
				Translator.Translate ("FONT_BUTTON_TOOLTIP");
			// Rescales the designer minimum from 96 DPI, truncating to int: at 144 DPI the 400 x
			// 230 minimum becomes 600 x 345.
			Graphics g = CreateGraphics();
			Size autoScrollMinSize = AutoScrollMinSize;
			autoScrollMinSize.Height = (int)((double)autoScrollMinSize.Height * g.DpiY / 96.0);
			autoScrollMinSize.Width = (int)((double)autoScrollMinSize.Width * g.DpiX / 96.0);
			AutoScrollMinSize = autoScrollMinSize;
		}

		public void UpdateAbsolutePathVisible()
		{
			mPathControl.AbsolutePathTextBox.Visible = mPathControl.RelativePathComboBox.HasMultipleValues || !mPathControl.RelativePath.Contains("://");
		}

		/// <summary>
		/// Controls must refresh their values before UpdateVisible and UpdateEnable run, because
		/// both read state from those controls.
		/// </summary>
		protected override void RefreshContents(RefreshReasons refreshReason)
		{
			// The as-cast leaves context null when the edit context is not a PropertyObject; the
			// expression boxes receive it as their context either way.
			PropertyObject context = (object) SelectedSteps.EditManager.EditContext as PropertyObject;

			mPathControl.CurrentSequenceFile = SelectedSteps.EditManager.EditContext.SequenceFile;
			mInitialResponseExpr.Context = context;
			mFilePathExpr.Context = context;

			// Refresh all the controls.
			mEnableResponseCheckBox.RefreshControlValue ();
			mInitialResponseExpr.RefreshControlValue ();
			mMaxResponseTextBox.RefreshControlValue ();
			mVisibleLinesComboBox.RefreshControlValue ();
			mDisplayFileCheckBox.RefreshControlValue ();
			mFileSourceComboBox.RefreshControlValue ();
			mPathControl.RefreshControlValue();
			mImportedFileDisplay.RefreshControlValue();
			mFilePathExpr.RefreshControlValue ();

			UpdateVisible();
			UpdateEnable();
		}

		/// <summary>
		/// Recomputes enablement before the base refresh, so changes in editability are reflected.
		/// </summary>
		public override void RefreshAppearance()
		{
			UpdateEnable();
			base.RefreshAppearance ();
		}

		/// <summary>
		/// Maps property paths to the controls that edit them; the predicate variants register a
		/// control only for the file source in which UpdateVisible shows it.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			RegisterControlForGotoLocation (mEnableResponseCheckBox);
			RegisterControlForGotoLocation (mInitialResponseExpr);
			RegisterControlForGotoLocation (mMaxResponseTextBox);
			RegisterControlForGotoLocation (mVisibleLinesComboBox);
			RegisterControlForGotoLocation (mDisplayFileCheckBox);
			RegisterControlForGotoLocation (mFileSourceComboBox);
			RegisterControlForGotoLocation (mPathControl, new PropertyLocationTable.BoolDelegate (FileDataIsFile));
			RegisterControlForGotoLocation (mFilePathExpr, new PropertyLocationTable.BoolDelegate (FileDataIsFileExpr));
			// Name and Data go to the displayed name box and the import button only when the
			// source is STEP; the import button stands in for Data because no control shows the
			// bytes.
			RegisterControlForGotoLocation ("FileData.Name", PropertyObjectElements.PropertyObjectElements_Value, mImportedFileDisplay, new PropertyLocationTable.BoolDelegate (FileDataIsStep));
			RegisterControlForGotoLocation ("FileData.Data", PropertyObjectElements.PropertyObjectElements_Value, mImportButton, new PropertyLocationTable.BoolDelegate (FileDataIsStep));
			RegisterControlForGotoLocation ("RespFontData", PropertyObjectElements.PropertyObjectElements_Value, mInitialResponseExpr);
			// Every font sub-property routes to the initial response box, whose 1000-kind button
			// opens the font menu.
			foreach (string fontLookup in MessageBoxToolbox.FontLookupStrings)
			{
				RegisterControlForGotoLocation ("RespFontData." + fontLookup, PropertyObjectElements.PropertyObjectElements_Value, mInitialResponseExpr);
			}
		}
		
		/// <summary>
		/// The unboxing cast requires FileData.Source to hold a boxed double, as the combo's double
		/// item values supply.
		/// </summary>
		private bool FileDataIsStep (StepCollection selectedSteps)
		{
			return (double) selectedSteps.GetPropertyAccessor ("FileData.Source").Value == STEP;
		}

		private bool FileDataIsFile (StepCollection selectedSteps)
		{
			return (double) selectedSteps.GetPropertyAccessor ("FileData.Source").Value == FILE;
		}

		private bool FileDataIsFileExpr (StepCollection selectedSteps)
		{
			return (double) selectedSteps.GetPropertyAccessor ("FileData.Source").Value == FILE_BY_EXPR;
		}
		
		/// <summary>
		/// When the selected steps disagree on the source, every source-specific control is hidden;
		/// otherwise FILE shows the path control, FILE_BY_EXPR the path expression, and STEP the
		/// import button and imported name box.
		/// </summary>
		private void UpdateVisible()
		{
			// Update visible
			if (mFileSourceComboBox.HasMultipleValues)
			{
				mPathControl.Visible = false;
				mFilePathLabel.Visible = false;
				mFilePathExpr.Visible = false;
				mImportButton.Visible = false;
				mImportedFileDisplay.Visible = false;
			}
			else
			{
				mPathControl.Visible = (double) mFileSourceComboBox.SelectedItemValue == FILE;
				mFilePathExpr.Visible = (double) mFileSourceComboBox.SelectedItemValue == FILE_BY_EXPR;
				// The path label is shared by the FILE and FILE_BY_EXPR layouts, so it shows for
				// any source except STEP.
				mFilePathLabel.Visible = (double) mFileSourceComboBox.SelectedItemValue != STEP;
				mImportButton.Visible = (double) mFileSourceComboBox.SelectedItemValue == STEP;
				mImportedFileDisplay.Visible = (double) mFileSourceComboBox.SelectedItemValue == STEP;
			}

			// Path control visibility may have just changed, so the absolute-path box is
			// recomputed here.
			UpdateAbsolutePathVisible();
		}

		/// <summary>
		/// Only a Checked state enables a group, so an indeterminate checkbox (steps disagree)
		/// disables it. Direct children are also set one by one, not just the panel.
		/// </summary>
		private void UpdateEnable()
		{
			// Update enable
			bool enabled = (mEnableResponseCheckBox.CheckState == CheckState.Checked);
			mResponsePanel.Enabled = enabled;
			foreach (Control childControl in mResponsePanel.Controls)
			{
				childControl.Enabled = enabled;
			}

			enabled = (mDisplayFileCheckBox.CheckState == CheckState.Checked);
			mDisplayFilePanel.Enabled = enabled;
			foreach (Control childControl in mDisplayFilePanel.Controls)
			{
				childControl.Enabled = enabled;
			}

			mPathControl.Enabled = (mDisplayFileCheckBox.CheckState == CheckState.Checked);
			// Overrides the value the loop just set, so the import button's own Enabled follows
			// only whether FileData.Name is editable.
			mImportButton.Enabled = SelectedSteps.GetPropertyAccessor ("FileData.Name").IsEditable 
				&& SelectedSteps.GetPropertyAccessor ("FileData.Name").IsEditable;
		}

		private void mEnableResponseCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateEnable();
		}

		private void mDisplayFileCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateEnable();
		}

		/// <summary>
		/// Changing the source clears Path every time, and clears Data and Name unless the new
		/// source is STEP. Switching to STEP therefore keeps any earlier import, while switching
		/// away drops it. The three bound controls are then refreshed to show the cleared values.
		/// </summary>
		private void mFileSourceComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateVisible();
			if ((double) mFileSourceComboBox.SelectedItemValue != STEP)
			{
				SelectedSteps.GetPropertyAccessor ("FileData.Data").SetValue ("");
				SelectedSteps.GetPropertyAccessor ("FileData.Name").SetValue ("");
			}

			SelectedSteps.GetPropertyAccessor ("FileData.Path").SetValue ("");
			mPathControl.RefreshControlValue();
			mFilePathExpr.RefreshControlValue();
			mImportedFileDisplay.RefreshControlValue();
		}

		private void mImportButton_Click(object sender, System.EventArgs e)
		{
			// Nothing happens unless the selected steps can be edited.
			if( SelectedSteps.EditManager.ConfirmIsEditable() )
			{
				string[] filePaths, fileNames;
				object indexObj = System.Type.Missing;
				object maxIndex = System.Type.Missing;
				object fileTypeIndex = System.Type.Missing;
				Engine.DisplayFileDialog(
					Translator.Translate ("SELECT_FILE_IMPORT"),
					"",
					"",
					out filePaths,
					out fileNames,
					(int)tagTSFileDialogCtrlOption.tsOpenFileMustExist | 
					(int)tagTSFileDialogCtrlOption.tsPathMustExist |
					(int)tagTSFileDialogCtrlOption.tsHideReadonlyCheckbox,
					"",
					(int)tagTSFileDialogOption.tsOmitAutoExtension,
					Translator.Translate ("GRAPHIC_FILES") + "|*.gif;*.bmp;*.ico;*.jpg;*.jpeg;*.png|" + 
					Translator.Translate ("WEB_PAGE_FILES") + 
					"|*.htm;*.html;*.xhtml;*.shtml;*.mht;*.mhtml;*.txt;*.xml;*.asp||", 
					fileTypeIndex,
					ref indexObj,
					ref maxIndex);
				
				// Only the first chosen file is used.
				if (filePaths.Length != 0)
				{
					try
					{
						// Open the file
						byte[] contents;
						// Reads the whole file into memory; the stream length is cast to int for
						// the byte count.
						using (BinaryReader br = new BinaryReader(File.OpenRead(filePaths[0])))
						{
							// Convert contents of file to a byte array
							contents = br.ReadBytes ((int) br.BaseStream.Length);
						}
						
						// Set the step data
						if (SelectedSteps.EditManager.BeginEdit (mImportButton))
						{
							// Bytes and name are written inside one BeginEdit and EndEdit pair; if
							// BeginEdit fails, neither is written.
							SelectedSteps.GetPropertyAccessor (mImportSpecifier).SetValue (contents);
							SelectedSteps.GetPropertyAccessor ("FileData.Name").SetValue (fileNames[0]);
							SelectedSteps.EditManager.EndEdit ();
						}
					}
					catch (UnauthorizedAccessException)
					{
						// The read happens before any write, so a failed read shows an error and
						// leaves the step data as it was.
						MiscUtil.DisplayErrorMessage (Engine, Translator.Translate ("FILE_ERROR_TITLE"), 
							Translator.Translate ("FILE_ACCESS_ERROR_MSG"));
					}
					catch(IOException)
					{
						MiscUtil.DisplayErrorMessage (Engine, Translator.Translate ("FILE_ERROR_TITLE"),
							Translator.Translate ("FILE_ERROR_MSG"));
					}
				}
				
				// Runs whether or not a file was chosen, so the imported name box and visibility
				// reflect the current data.
				RefreshContents (StepSettingsPanel.RefreshReasons.PossiblyExposedDataChanged);
			}
		}

		private void mInitialResponseExpr_ButtonClick(object sender, NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEvent e)
		{
			// Kind 1000 is the button whose tooltip Initialize set; the sender is stored so the
			// menu handlers can name it as the edit source.
			mExprEditSelected = (TSExprTextBox) sender;
			if (e.btn.Kind == 1000)
			{
				MessageBoxToolbox.DisplayContextMenu ( 
					new HandleRef (e.btn, new System.IntPtr (e.btn.hWnd)),
					new EventHandler[] 
					{
						new EventHandler (fontMenuItemClicked), 
						new EventHandler (backgroundMenuItemClicked),
						new EventHandler (conformMenuItemClicked)
					},
					SelectedSteps,
					"RespFontData",
					Translator);
			}
		}

		/// <summary>
		/// BeginEdit is tried before the dialog opens and, if it fails, once more after OK. EndEdit
		/// runs whenever an edit began, even if the dialog is cancelled.
		/// </summary>
		private void fontMenuItemClicked (object sender, EventArgs e)
		{
			// The dialog starts from the first selected step's RespFontData, with the window-text
			// color and message-box font as fallbacks.
			using (System.Windows.Forms.FontDialog fontDialog = MessageBoxToolbox.BuildFontDialog (SelectedSteps[0].AsPropertyObject (), 
					"RespFontData",
					System.Drawing.SystemColors.WindowText, System.Drawing.SystemFonts.MessageBoxFont))
			{
				bool editBegan = SelectedSteps.EditManager.BeginEdit (mExprEditSelected);

				if (fontDialog.ShowDialog () == System.Windows.Forms.DialogResult.OK)
				{
					if (editBegan)
					{
						MessageBoxToolbox.SetFontSelection ("RespFontData", fontDialog, SelectedSteps); 
					}
					else if (SelectedSteps.EditManager.BeginEdit (mExprEditSelected))
					{
						editBegan = true;
						MessageBoxToolbox.SetFontSelection ("RespFontData", fontDialog, SelectedSteps); 
					}
				}
				if (editBegan)
				{
					SelectedSteps.EditManager.EndEdit ();
				}
			}
		}

		private void backgroundMenuItemClicked (object sender, EventArgs e)
		{
			using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog ())
			{
				// A missing value reads as 0; a stored -1 starts the dialog at the system window
				// color instead of converting the number.
				int colorInt = (int) SelectedSteps[0].AsPropertyObject ().GetValNumber ("RespFontData.BackColor", 0);
				if (colorInt == -1)
				{
					colorDialog.Color = System.Drawing.SystemColors.Window;
				}
				else
				{
					colorDialog.Color = MessageBoxToolbox.IntToColor (colorInt);
				}
				
				bool editBegan = SelectedSteps.EditManager.BeginEdit (mExprEditSelected);
				if (colorDialog.ShowDialog () == System.Windows.Forms.DialogResult.OK)
				{
					if (editBegan)
					{
						SelectedSteps.GetPropertyAccessor ("RespFontData.BackColor").SetValue (
							MessageBoxToolbox.ColorToInt (colorDialog.Color), mExprEditSelected);
						// Choosing a background color also clears Conform on the selected steps.
						SelectedSteps.GetPropertyAccessor ("RespFontData.Conform").SetValue (false);
					}
					else if (SelectedSteps.EditManager.BeginEdit (mExprEditSelected))
					{
						SelectedSteps.GetPropertyAccessor ("RespFontData.BackColor").SetValue (
							MessageBoxToolbox.ColorToInt (colorDialog.Color), mExprEditSelected);
						SelectedSteps.GetPropertyAccessor ("RespFontData.Conform").SetValue (false);
						editBegan = true;
					}
				}
				// As in the font handler, EndEdit runs whenever an edit began, including when the
				// dialog is cancelled.
				if (editBegan)
				{
					SelectedSteps.EditManager.EndEdit ();
				}
			}
		}

		/// <summary>
		/// Applies the conform operation to every selected step in a single edit.
		/// </summary>
		private void conformMenuItemClicked (object sender, EventArgs e)
		{
			if (SelectedSteps.EditManager.BeginEdit (mExprEditSelected))
			{
				MessageBoxToolbox.ConformSteps (SelectedSteps, "RespFontData");
				SelectedSteps.EditManager.EndEdit ();
			}
		}

		/// <summary>
		/// A committed path can switch between a URL and a file path, so visibility, including the
		/// absolute-path box, is recomputed.
		/// </summary>
		private void mPathControl_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateVisible();
		}

		public string HelpFilePath
		{
			get 
			{ 
				// No help file path is supplied; HelpID is the only help data this panel gives.
				return string.Empty; 
			}
		}

		public int HelpID
		{
			get
			{
				return 9197;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagePopupOptionsPanel));
			this.mInitialResponseExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mInitResponseLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mEnableResponseCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mMaxStringLenLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mMaxResponseTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mMaxResponseTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mVisibleLinesComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mNumLinesVisibleLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDisplayFileCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mFileSourceComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mFileSourceLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mPathControl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
			this.mFilePathLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mFilePathExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mImportedFileNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mImportedFileDisplay = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mImportedFileDisplayContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mImportButton = new NationalInstruments.TestStand.SeqEdit.Support.TSButton();
			this.mResponseGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mResponsePanel = new NationalInstruments.TestStand.SeqEdit.Support.TSPanel();
			this.mFileDisplayGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mDisplayFilePanel = new NationalInstruments.TestStand.SeqEdit.Support.TSPanel();
			((System.ComponentModel.ISupportInitialize)(this.mInitialResponseExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mVisibleLinesComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mFileSourceComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mFilePathExpr)).BeginInit();
			this.mResponseGroupBox.SuspendLayout();
			this.mResponsePanel.SuspendLayout();
			this.mFileDisplayGroupBox.SuspendLayout();
			this.mDisplayFilePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mInitialResponseExpr
			// 
			this.mInitialResponseExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mInitialResponseExpr.CommandDescription = "CHANGE_INITIAL_RESPONSE";
			this.mInitialResponseExpr.DisplayString = "";
			this.mInitialResponseExpr.Label = this.mInitResponseLabel;
			this.mInitialResponseExpr.Location = new System.Drawing.Point(201, 7);
			this.mInitialResponseExpr.Name = "mInitialResponseExpr";
			this.mInitialResponseExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInitialResponseExpr.OcxState")));
			this.mInitialResponseExpr.Size = new System.Drawing.Size(528, 19);
			this.mInitialResponseExpr.TabIndex = 0;
			this.mInitialResponseExpr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mInitialResponseExpr_ButtonClick);
			// 
			// mInitResponseLabel
			// 
			this.mInitResponseLabel.Location = new System.Drawing.Point(6, 12);
			this.mInitResponseLabel.Name = "mInitResponseLabel";
			this.mInitResponseLabel.Size = new System.Drawing.Size(156, 13);
			this.mInitResponseLabel.TabIndex = 0;
			this.mInitResponseLabel.Text = "INITIAL_RESPONSE_STRING";
			// 
			// mEnableResponseCheckBox
			// 
			this.mEnableResponseCheckBox.CommandDescription = "CHANGE_ENABLE_RESPONSE";
			this.mEnableResponseCheckBox.Location = new System.Drawing.Point(16, 4);
			this.mEnableResponseCheckBox.Name = "mEnableResponseCheckBox";
			this.mEnableResponseCheckBox.Size = new System.Drawing.Size(195, 17);
			this.mEnableResponseCheckBox.TabIndex = 0;
			this.mEnableResponseCheckBox.Text = "ENABLE_RESPONSE_TEXT_BOX";
			this.mEnableResponseCheckBox.UseVisualStyleBackColor = true;
			this.mEnableResponseCheckBox.CommittedValue += new System.EventHandler(this.mEnableResponseCheckBox_CommittedValue);
			// 
			// mMaxStringLenLabel
			// 
			this.mMaxStringLenLabel.Location = new System.Drawing.Point(6, 39);
			this.mMaxStringLenLabel.Name = "mMaxStringLenLabel";
			this.mMaxStringLenLabel.Size = new System.Drawing.Size(192, 13);
			this.mMaxStringLenLabel.TabIndex = 1;
			this.mMaxStringLenLabel.Text = "MAX_RESPONSE_STRING_LENGTH";
			// 
			// mMaxResponseTextBox
			// 
			this.mMaxResponseTextBox.CommandDescription = "CHANGE_MAX_RESPONSE";
			this.mMaxResponseTextBox.DisplayString = "";
			this.mMaxResponseTextBox.Label = this.mMaxStringLenLabel;
			this.mMaxResponseTextBox.Location = new System.Drawing.Point(202, 35);
			this.mMaxResponseTextBox.MaxLength = 0;
			this.mMaxResponseTextBox.Name = "mMaxResponseTextBox";
			this.mMaxResponseTextBox.Numeric = true;
			this.mMaxResponseTextBox.Size = new System.Drawing.Size(100, 20);
			this.mMaxResponseTextBox.TabIndex = 1;
			// 
			// mMaxResponseTextBoxContainer
			// 
			this.mMaxResponseTextBoxContainer.ChildControl = this.mMaxResponseTextBox;
			this.mMaxResponseTextBoxContainer.Location = new System.Drawing.Point(202, 35);
			this.mMaxResponseTextBoxContainer.Name = "mMaxResponseTextBox";
			this.mMaxResponseTextBoxContainer.Size = new System.Drawing.Size(100, 20);
			this.mMaxResponseTextBoxContainer.TabIndex = 1;
			// 
			// mVisibleLinesComboBox
			// 
			this.mVisibleLinesComboBox.CommandDescription = "CHANGE_VISIBLE_LINES";
			this.mVisibleLinesComboBox.Label = this.mNumLinesVisibleLabel;
			this.mVisibleLinesComboBox.Location = new System.Drawing.Point(201, 60);
			this.mVisibleLinesComboBox.Name = "mVisibleLinesComboBox";
			this.mVisibleLinesComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mVisibleLinesComboBox.OcxState")));
			this.mVisibleLinesComboBox.Size = new System.Drawing.Size(88, 19);
			this.mVisibleLinesComboBox.TabIndex = 2;
			// 
			// mNumLinesVisibleLabel
			// 
			this.mNumLinesVisibleLabel.Location = new System.Drawing.Point(6, 65);
			this.mNumLinesVisibleLabel.Name = "mNumLinesVisibleLabel";
			this.mNumLinesVisibleLabel.Size = new System.Drawing.Size(157, 13);
			this.mNumLinesVisibleLabel.TabIndex = 2;
			this.mNumLinesVisibleLabel.Text = "NUMBER_OF_VISIBLE_LINES";
			// 
			// mDisplayFileCheckBox
			// 
			this.mDisplayFileCheckBox.CommandDescription = "CHANGE_DISPLAY_FILE";
			this.mDisplayFileCheckBox.Location = new System.Drawing.Point(16, 116);
			this.mDisplayFileCheckBox.Name = "mDisplayFileCheckBox";
			this.mDisplayFileCheckBox.Size = new System.Drawing.Size(199, 17);
			this.mDisplayFileCheckBox.TabIndex = 1;
			this.mDisplayFileCheckBox.Text = "DISPLAY_IMAGE_OR_WEB_PAGE";
			this.mDisplayFileCheckBox.UseVisualStyleBackColor = true;
			this.mDisplayFileCheckBox.CommittedValue += new System.EventHandler(this.mDisplayFileCheckBox_CommittedValue);
			// 
			// mFileSourceComboBox
			// 
			this.mFileSourceComboBox.CommandDescription = "CHANGE_FILE_SOURCE";
			this.mFileSourceComboBox.Label = this.mFileSourceLabel;
			this.mFileSourceComboBox.Location = new System.Drawing.Point(202, 7);
			this.mFileSourceComboBox.Name = "mFileSourceComboBox";
			this.mFileSourceComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mFileSourceComboBox.OcxState")));
			this.mFileSourceComboBox.Size = new System.Drawing.Size(163, 19);
			this.mFileSourceComboBox.TabIndex = 0;
			this.mFileSourceComboBox.CommittedValue += new System.EventHandler(this.mFileSourceComboBox_CommittedValue);
			// 
			// mFileSourceLabel
			// 
			this.mFileSourceLabel.Location = new System.Drawing.Point(6, 12);
			this.mFileSourceLabel.Name = "mFileSourceLabel";
			this.mFileSourceLabel.Size = new System.Drawing.Size(80, 13);
			this.mFileSourceLabel.TabIndex = 0;
			this.mFileSourceLabel.Text = "FILE_SOURCE";
			// 
			// mPathControl
			// 
			this.mPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mPathControl.BackColor = System.Drawing.Color.Transparent;
			this.mPathControl.CommandDescription = "CHANGE_FILE_PATH";
			this.mPathControl.EnableErrorProvider = false;
			this.mPathControl.Location = new System.Drawing.Point(202, 35);
			this.mPathControl.MRULookupString = "";
			this.mPathControl.Name = "mPathControl";
			this.mPathControl.RelativePath = "";
			this.mPathControl.Size = new System.Drawing.Size(528, 58);
			this.mPathControl.TabIndex = 1;
			this.mPathControl.UseProcessModelMRUList = false;
			this.mPathControl.CommittedValue += new System.EventHandler(this.mPathControl_CommittedValue);
			// 
			// mFilePathLabel
			// 
			this.mFilePathLabel.Location = new System.Drawing.Point(6, 39);
			this.mFilePathLabel.Name = "mFilePathLabel";
			this.mFilePathLabel.Size = new System.Drawing.Size(64, 13);
			this.mFilePathLabel.TabIndex = 1;
			this.mFilePathLabel.Text = "FILE_PATH";
			// 
			// mFilePathExpr
			// 
			this.mFilePathExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mFilePathExpr.CommandDescription = "CHANGE_FILE_PATH";
			this.mFilePathExpr.DisplayString = "";
			this.mFilePathExpr.Location = new System.Drawing.Point(202, 35);
			this.mFilePathExpr.Name = "mFilePathExpr";
			this.mFilePathExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mFilePathExpr.OcxState")));
			this.mFilePathExpr.Size = new System.Drawing.Size(528, 19);
			this.mFilePathExpr.TabIndex = 1;
			// 
			// mImportedFileNameLabel
			// 
			this.mImportedFileNameLabel.Location = new System.Drawing.Point(6, 39);
			this.mImportedFileNameLabel.Name = "mImportedFileNameLabel";
			this.mImportedFileNameLabel.Size = new System.Drawing.Size(123, 13);
			this.mImportedFileNameLabel.TabIndex = 7;
			this.mImportedFileNameLabel.Text = "IMPORTED_FILENAME";
			// 
			// mImportedFileDisplay
			// 
			this.mImportedFileDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mImportedFileDisplay.DisplayString = "";
			this.mImportedFileDisplay.Label = this.mImportedFileNameLabel;
			this.mImportedFileDisplay.Location = new System.Drawing.Point(202, 35);
			this.mImportedFileDisplay.MaxLength = 0;
			this.mImportedFileDisplay.Name = "mImportedFileDisplay";
			this.mImportedFileDisplay.ReadOnly = true;
			this.mImportedFileDisplay.Size = new System.Drawing.Size(501, 20);
			this.mImportedFileDisplay.TabIndex = 1;
			// 
			// mImportedFileDisplayContainer
			// 
			this.mImportedFileDisplayContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mImportedFileDisplayContainer.ChildControl = this.mImportedFileDisplay;
			this.mImportedFileDisplayContainer.Location = new System.Drawing.Point(202, 35);
			this.mImportedFileDisplayContainer.Name = "mImportedFileDisplayContainer";
			this.mImportedFileDisplayContainer.Size = new System.Drawing.Size(501, 20);
			this.mImportedFileDisplayContainer.TabIndex = 1;
			// 
			// mImportButton
			// 
			this.mImportButton.CommandDescription = "IMPORT_FILE";
			this.mImportButton.Location = new System.Drawing.Point(7, 61);
			this.mImportButton.Name = "mImportButton";
			this.mImportButton.Size = new System.Drawing.Size(87, 22);
			this.mImportButton.TabIndex = 2;
			this.mImportButton.Text = "IMPORT";
			this.mImportButton.UseVisualStyleBackColor = true;
			this.mImportButton.Click += new System.EventHandler(this.mImportButton_Click);
			// 
			// mResponseGroupBox
			// 
			this.mResponseGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mResponseGroupBox.Controls.Add(this.mResponsePanel);
			this.mResponseGroupBox.Location = new System.Drawing.Point(4, 4);
			this.mResponseGroupBox.Name = "mResponseGroupBox";
			this.mResponseGroupBox.Size = new System.Drawing.Size(744, 106);
			this.mResponseGroupBox.TabIndex = 0;
			this.mResponseGroupBox.TabStop = false;
			// 
			// mResponsePanel
			// 
			this.mResponsePanel.Controls.Add(this.mInitResponseLabel);
			this.mResponsePanel.Controls.Add(this.mInitialResponseExpr);
			this.mResponsePanel.Controls.Add(this.mMaxStringLenLabel);
			this.mResponsePanel.Controls.Add(this.mNumLinesVisibleLabel);
			this.mResponsePanel.Controls.Add(this.mVisibleLinesComboBox);
			this.mResponsePanel.Controls.Add(this.mMaxResponseTextBoxContainer);
			this.mResponsePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mResponsePanel.Location = new System.Drawing.Point(3, 16);
			this.mResponsePanel.Name = "mResponsePanel";
			this.mResponsePanel.Size = new System.Drawing.Size(738, 87);
			this.mResponsePanel.TabIndex = 0;
			// 
			// mFileDisplayGroupBox
			// 
			this.mFileDisplayGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mFileDisplayGroupBox.Controls.Add(this.mDisplayFilePanel);
			this.mFileDisplayGroupBox.Location = new System.Drawing.Point(3, 116);
			this.mFileDisplayGroupBox.Name = "mFileDisplayGroupBox";
			this.mFileDisplayGroupBox.Size = new System.Drawing.Size(744, 114);
			this.mFileDisplayGroupBox.TabIndex = 1;
			this.mFileDisplayGroupBox.TabStop = false;
			// 
			// mDisplayFilePanel
			// 
			this.mDisplayFilePanel.Controls.Add(this.mImportButton);
			this.mDisplayFilePanel.Controls.Add(this.mFileSourceComboBox);
			this.mDisplayFilePanel.Controls.Add(this.mFilePathLabel);
			this.mDisplayFilePanel.Controls.Add(this.mFileSourceLabel);
			this.mDisplayFilePanel.Controls.Add(this.mImportedFileNameLabel);
			this.mDisplayFilePanel.Controls.Add(this.mImportedFileDisplayContainer);
			this.mDisplayFilePanel.Controls.Add(this.mPathControl);
			this.mDisplayFilePanel.Controls.Add(this.mFilePathExpr);
			this.mDisplayFilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mDisplayFilePanel.Location = new System.Drawing.Point(3, 16);
			this.mDisplayFilePanel.Name = "mDisplayFilePanel";
			this.mDisplayFilePanel.Size = new System.Drawing.Size(738, 95);
			this.mDisplayFilePanel.TabIndex = 0;
			// 
			// MessagePopupOptionsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(400, 230);
			this.Controls.Add(this.mDisplayFileCheckBox);
			this.Controls.Add(this.mFileDisplayGroupBox);
			this.Controls.Add(this.mEnableResponseCheckBox);
			this.Controls.Add(this.mResponseGroupBox);
			this.Name = "MessagePopupOptionsPanel";
			this.ResourceStringCategory = "MESSAGE_POPUP_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mInitialResponseExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mVisibleLinesComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mFileSourceComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mFilePathExpr)).EndInit();
			this.mResponseGroupBox.ResumeLayout(false);
			this.mResponsePanel.ResumeLayout(false);
			this.mResponsePanel.PerformLayout();
			this.mFileDisplayGroupBox.ResumeLayout(false);
			this.mDisplayFilePanel.ResumeLayout(false);
			this.mDisplayFilePanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
	}
}

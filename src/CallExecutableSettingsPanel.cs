/*
 * Defines the editor panel for the call-executable step type, binding each control to a step
 * property through a property specifier. Initialize fills the two combo boxes, attaches the
 * specifiers, sets up the file dialogs and registers the modeless remote-settings form.
 * RefreshContents points the controls at the current edit context and reloads their values. It
 * then decides which of the overlapping controls to show from check-box states and step
 * properties, and finally sets or replaces the working-directory warning. The committed-value
 * handlers re-run RefreshContents, and the goto callbacks repeat the same visibility rules against
 * the step properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using NationalInstruments;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class CallExecutableSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
	{
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mExecutablePathLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mArgumentExpressionLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mInitWindowStateLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.PathControl mExePathCtrl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mArgExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mInitWinStateComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSButton remoteSettingsButton;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mAbsPathControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mAbsPathControlContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mExeByExprCheckBox;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The working-directory codes are doubles because WorkingDir.Source is cast to double when
		/// compared. The combo lists them in the order executable (1), sequence (2), current (0),
		/// specific (3), not in numeric order.
		/// </summary>
		public const double WORKING_DIR_DEFAULT = 0;
		public const double WORKING_DIR_SEQ = 2;
		public const double WORKING_DIR_EXE = 1;
		public const double WORKING_DIR_SPECIFIC = 3;
		/// <summary>
		/// Step property names: EXE_PATH is bound to the path control and EXE_EXPR to the
		/// expression box, in Initialize.
		/// </summary>
		public const string EXE_PATH = "Executable";
		public const string EXE_EXPR = "ExecutableExpr";

		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExePathExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mWorkingDirectoryLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mWorkingDirectoryOptionComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.PathControl mWorkingDirPathControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mWorkingDirByExprCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mWorkingDirectoryExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mWorkingDirectoryErrorProvider;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mExeExprLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mExePathTextBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mExePathTextBoxContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mPathTextLabel;

		/// <summary>
		/// Property read by the goto callbacks to tell whether the executable is given as an
		/// expression.
		/// </summary>
		public const string SPECIFY_EXE_BY_EXPR = "SpecifyExeByExpr";

		/// <summary>
		/// Stays -1 until Initialize stores the id returned by NewModelessForm; the remote-settings
		/// button passes this id to ShowForm.
		/// </summary>
		private int mRemoteFormId = -1;

		public CallExecutableSettingsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is the container handed to the error provider's constructor, so disposing
			// it here covers that provider.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallExecutableSettingsPanel));
			this.mExecutablePathLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mArgumentExpressionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mArgExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mInitWindowStateLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mInitWinStateComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.remoteSettingsButton = new NationalInstruments.TestStand.SeqEdit.Support.TSButton();
			this.mExePathCtrl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
			this.mAbsPathControl = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mAbsPathControlContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mExeByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mExePathExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mExeExprLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mWorkingDirectoryLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mWorkingDirectoryOptionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mWorkingDirPathControl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
			this.mWorkingDirByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mWorkingDirectoryExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mWorkingDirectoryErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
			this.mExePathTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mExePathTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mPathTextLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mArgExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mInitWinStateComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mExePathExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mWorkingDirectoryOptionComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mWorkingDirectoryExpr)).BeginInit();
			this.SuspendLayout();
			// 
			// mExecutablePathLabel
			// 
			this.mExecutablePathLabel.Location = new System.Drawing.Point(8, 11);
			this.mExecutablePathLabel.Name = "mExecutablePathLabel";
			this.mExecutablePathLabel.Size = new System.Drawing.Size(112, 13);
			this.mExecutablePathLabel.TabIndex = 0;
			this.mExecutablePathLabel.Text = "EXECUTABLE_PATH";
			// 
			// mArgumentExpressionLabel
			// 
			this.mArgumentExpressionLabel.Location = new System.Drawing.Point(8, 155);
			this.mArgumentExpressionLabel.Name = "mArgumentExpressionLabel";
			this.mArgumentExpressionLabel.Size = new System.Drawing.Size(144, 13);
			this.mArgumentExpressionLabel.TabIndex = 0;
			this.mArgumentExpressionLabel.Text = "ARGUMENT_EXPRESSION";
			// 
			// mArgExprEdit
			// 
			this.mArgExprEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mArgExprEdit.CommandDescription = "EDIT_ARGUMENT_EXPRESSION";
			this.mArgExprEdit.Label = this.mArgumentExpressionLabel;
			this.mArgExprEdit.Location = new System.Drawing.Point(160, 152);
			this.mArgExprEdit.Name = "mArgExprEdit";
			this.mArgExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mArgExprEdit.OcxState")));
			this.mArgExprEdit.Size = new System.Drawing.Size(584, 19);
			this.mArgExprEdit.TabIndex = 8;
			// 
			// mInitWindowStateLabel
			// 
			this.mInitWindowStateLabel.Location = new System.Drawing.Point(8, 180);
			this.mInitWindowStateLabel.Name = "mInitWindowStateLabel";
			this.mInitWindowStateLabel.Size = new System.Drawing.Size(124, 13);
			this.mInitWindowStateLabel.TabIndex = 0;
			this.mInitWindowStateLabel.Text = "INIT_WINDOW_STATE";
			// 
			// mInitWinStateComboBox
			// 
			this.mInitWinStateComboBox.CommandDescription = "CHANGE_INIT_WINDOW_STATE";
			this.mInitWinStateComboBox.Label = this.mInitWindowStateLabel;
			this.mInitWinStateComboBox.Location = new System.Drawing.Point(160, 177);
			this.mInitWinStateComboBox.Name = "mInitWinStateComboBox";
			this.mInitWinStateComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInitWinStateComboBox.OcxState")));
			this.mInitWinStateComboBox.Size = new System.Drawing.Size(280, 19);
			this.mInitWinStateComboBox.TabIndex = 9;
			// 
			// remoteSettingsButton
			// 
			this.remoteSettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.remoteSettingsButton.FlatAppearance.BorderSize = 1;
			this.remoteSettingsButton.Location = new System.Drawing.Point(608, 175);
			this.remoteSettingsButton.Name = "remoteSettingsButton";
			this.remoteSettingsButton.Size = new System.Drawing.Size(136, 23);
			this.remoteSettingsButton.TabIndex = 10;
			this.remoteSettingsButton.Text = "REMOTE_SETTINGS";
			this.remoteSettingsButton.ToolTipText = "";
			this.remoteSettingsButton.UseVisualStyleBackColor = true;
			this.remoteSettingsButton.Click += new System.EventHandler(this.remoteSettingsButton_Click);
			// 
			// mExePathCtrl
			// 
			this.mExePathCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mExePathCtrl.BackColor = System.Drawing.Color.Transparent;
			this.mExePathCtrl.CommandDescription = "EDIT_EXECUTABLE_PATH";
			this.mExePathCtrl.EnableErrorProvider = true;
			this.mExePathCtrl.HighlightNonDefaultValues = false;
			this.mExePathCtrl.Label = this.mExecutablePathLabel;
			this.mExePathCtrl.Location = new System.Drawing.Point(160, 8);
			this.mExePathCtrl.MRULookupString = "";
			this.mExePathCtrl.Name = "mExePathCtrl";
			this.mExePathCtrl.RelativePath = "";
			this.mExePathCtrl.Size = new System.Drawing.Size(584, 45);
			this.mExePathCtrl.TabIndex = 1;
			this.mExePathCtrl.UseProcessModelMRUList = false;
			// 
			// mAbsPathControl
			// 
			this.mAbsPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mAbsPathControl.DisplayString = "";
			this.mAbsPathControl.Location = new System.Drawing.Point(160, 30);
			this.mAbsPathControl.MaxLength = 0;
			this.mAbsPathControl.Name = "mAbsPathControl";
			this.mAbsPathControl.ReadOnly = true;
			this.mAbsPathControl.Size = new System.Drawing.Size(557, 20);
			this.mAbsPathControl.TabIndex = 2;
			// 
			// mAbsPathControlContainer
			// 
			this.mAbsPathControlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mAbsPathControlContainer.ChildControl = this.mAbsPathControl;
			this.mAbsPathControlContainer.Location = new System.Drawing.Point(160, 30);
			this.mAbsPathControlContainer.Name = "mAbsPathControlContainer";
			this.mAbsPathControlContainer.Size = new System.Drawing.Size(557, 20);
			this.mAbsPathControlContainer.TabIndex = 2;
			// 
			// mExeByExprCheckBox
			// 
			this.mExeByExprCheckBox.CommandDescription = "CHANGE_SPECIFY_EXE_BY_EXPRESSION";
			this.mExeByExprCheckBox.Location = new System.Drawing.Point(160, 56);
			this.mExeByExprCheckBox.Name = "mExeByExprCheckBox";
			this.mExeByExprCheckBox.Size = new System.Drawing.Size(152, 17);
			this.mExeByExprCheckBox.TabIndex = 3;
			this.mExeByExprCheckBox.Text = "SPECIFY_EXE_BY_EXPR";
			this.mExeByExprCheckBox.UseVisualStyleBackColor = true;
			this.mExeByExprCheckBox.CommittedValue += new System.EventHandler(this.mExeByExprCheckBox_CommittedValue);
			// 
			// mExePathExpr
			// 
			this.mExePathExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mExePathExpr.CommandDescription = "EDIT_EXECUTABLE_PATH_EXPR";
			this.mExePathExpr.DisplayString = "";
			this.mExePathExpr.Label = this.mExeExprLabel;
			this.mExePathExpr.Location = new System.Drawing.Point(160, 8);
			this.mExePathExpr.Name = "mExePathExpr";
			this.mExePathExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExePathExpr.OcxState")));
			this.mExePathExpr.Size = new System.Drawing.Size(584, 19);
			this.mExePathExpr.TabIndex = 1;
			// 
			// mExeExprLabel
			// 
			this.mExeExprLabel.Location = new System.Drawing.Point(8, 11);
			this.mExeExprLabel.Name = "mExeExprLabel";
			this.mExeExprLabel.Size = new System.Drawing.Size(112, 13);
			this.mExeExprLabel.TabIndex = 11;
			this.mExeExprLabel.Text = "EXECUTABLE_PATH";
			// 
			// mWorkingDirectoryLabel
			// 
			this.mWorkingDirectoryLabel.Location = new System.Drawing.Point(8, 83);
			this.mWorkingDirectoryLabel.Name = "mWorkingDirectoryLabel";
			this.mWorkingDirectoryLabel.Size = new System.Drawing.Size(129, 13);
			this.mWorkingDirectoryLabel.TabIndex = 0;
			this.mWorkingDirectoryLabel.Text = "WORKING_DIRECTORY";
			// 
			// mWorkingDirectoryOptionComboBox
			// 
			this.mWorkingDirectoryOptionComboBox.CommandDescription = "CHANGE_WORKING_DIRECTORY_OPTION";
			this.mWorkingDirectoryOptionComboBox.Label = this.mWorkingDirectoryLabel;
			this.mWorkingDirectoryOptionComboBox.Location = new System.Drawing.Point(160, 80);
			this.mWorkingDirectoryOptionComboBox.Name = "mWorkingDirectoryOptionComboBox";
			this.mWorkingDirectoryOptionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWorkingDirectoryOptionComboBox.OcxState")));
			this.mWorkingDirectoryOptionComboBox.Size = new System.Drawing.Size(250, 19);
			this.mWorkingDirectoryOptionComboBox.TabIndex = 4;
			this.mWorkingDirectoryOptionComboBox.CommittedValue += new System.EventHandler(this.mWorkingDirectoryOptionComboBox_CommittedValue);
			// 
			// mWorkingDirPathControl
			// 
			this.mWorkingDirPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mWorkingDirPathControl.BackColor = System.Drawing.Color.Transparent;
			this.mWorkingDirPathControl.CommandDescription = "EDIT_WORKING_DIRECTORY";
			this.mWorkingDirPathControl.EnableErrorProvider = true;
			this.mWorkingDirPathControl.Location = new System.Drawing.Point(160, 106);
			this.mWorkingDirPathControl.MRULookupString = "";
			this.mWorkingDirPathControl.Name = "mWorkingDirPathControl";
			this.mWorkingDirPathControl.RelativePath = "";
			this.mWorkingDirPathControl.Size = new System.Drawing.Size(584, 43);
			this.mWorkingDirPathControl.TabIndex = 6;
			this.mWorkingDirPathControl.UseProcessModelMRUList = false;
			// 
			// mWorkingDirByExprCheckBox
			// 
			this.mWorkingDirByExprCheckBox.CommandDescription = "CHANGE_WORKING_DIRECTORY_BY_EXPR";
			this.mWorkingDirByExprCheckBox.Location = new System.Drawing.Point(160, 130);
			this.mWorkingDirByExprCheckBox.Name = "mWorkingDirByExprCheckBox";
			this.mWorkingDirByExprCheckBox.Size = new System.Drawing.Size(209, 17);
			this.mWorkingDirByExprCheckBox.TabIndex = 7;
			this.mWorkingDirByExprCheckBox.Text = "SPECIFY_WORKING_DIR_BY_EXPR";
			this.mWorkingDirByExprCheckBox.UseVisualStyleBackColor = true;
			this.mWorkingDirByExprCheckBox.CommittedValue += new System.EventHandler(this.mWorkingDirByExprCheckBox_CommittedValue);
			// 
			// mWorkingDirectoryExpr
			// 
			this.mWorkingDirectoryExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mWorkingDirectoryExpr.CommandDescription = "EDIT_WORKING_DIRECTORY";
			this.mWorkingDirectoryExpr.DisplayString = "";
			this.mWorkingDirectoryExpr.Location = new System.Drawing.Point(160, 106);
			this.mWorkingDirectoryExpr.Name = "mWorkingDirectoryExpr";
			this.mWorkingDirectoryExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWorkingDirectoryExpr.OcxState")));
			this.mWorkingDirectoryExpr.Size = new System.Drawing.Size(584, 19);
			this.mWorkingDirectoryExpr.TabIndex = 5;
			// 
			// mWorkingDirectoryErrorProvider
			// 
			this.mWorkingDirectoryErrorProvider.BlinkingRate = 250;
			this.mWorkingDirectoryErrorProvider.ControlName = null;
			// 
			// mExePathTextBox
			// 
			this.mExePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mExePathTextBox.DisplayString = "";
			this.mExePathTextBox.Enabled = false;
			this.mExePathTextBox.Label = this.mPathTextLabel;
			this.mExePathTextBox.Location = new System.Drawing.Point(160, 8);
			this.mExePathTextBox.MaxLength = 0;
			this.mExePathTextBox.Name = "mExePathTextBox";
			this.mExePathTextBox.Size = new System.Drawing.Size(584, 20);
			this.mExePathTextBox.TabIndex = 12;
			// 
			// mExePathTextBoxContainer
			// 
			this.mExePathTextBoxContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mExePathTextBoxContainer.ChildControl = this.mExePathTextBox;
			this.mExePathTextBoxContainer.Enabled = false;
			this.mExePathTextBoxContainer.Location = new System.Drawing.Point(160, 8);
			this.mExePathTextBoxContainer.Name = "mExePathTextBoxContainer";
			this.mExePathTextBoxContainer.Size = new System.Drawing.Size(584, 20);
			this.mExePathTextBoxContainer.TabIndex = 12;
			// 
			// mPathTextLabel
			// 
			this.mPathTextLabel.Location = new System.Drawing.Point(8, 11);
			this.mPathTextLabel.Name = "mPathTextLabel";
			this.mPathTextLabel.Size = new System.Drawing.Size(112, 13);
			this.mPathTextLabel.TabIndex = 13;
			this.mPathTextLabel.Text = "EXECUTABLE_PATH";
			// 
			// CallExecutableSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(752, 175);
			this.Controls.Add(this.mPathTextLabel);
			this.Controls.Add(this.mExePathTextBoxContainer);
			this.Controls.Add(this.mExeExprLabel);
			this.Controls.Add(this.mWorkingDirectoryExpr);
			this.Controls.Add(this.mWorkingDirByExprCheckBox);
			this.Controls.Add(this.mWorkingDirPathControl);
			this.Controls.Add(this.mWorkingDirectoryOptionComboBox);
			this.Controls.Add(this.mWorkingDirectoryLabel);
			this.Controls.Add(this.mExePathExpr);
			this.Controls.Add(this.mExeByExprCheckBox);
			this.Controls.Add(this.mAbsPathControlContainer);
			this.Controls.Add(this.remoteSettingsButton);
			this.Controls.Add(this.mInitWinStateComboBox);
			this.Controls.Add(this.mInitWindowStateLabel);
			this.Controls.Add(this.mArgExprEdit);
			this.Controls.Add(this.mArgumentExpressionLabel);
			this.Controls.Add(this.mExecutablePathLabel);
			this.Controls.Add(this.mExePathCtrl);
			this.Name = "CallExecutableSettingsPanel";
			this.ResourceStringCategory = "CALL_EXECUTABLE_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mArgExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mInitWinStateComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mExePathExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWorkingDirectoryOptionComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mWorkingDirectoryExpr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only a location string equal to the working-directory path control's Name changes
		/// anything: the base then receives a selection start of 0 and length of -1 instead of the
		/// caller's values. A non-string location becomes null and never matches, because that Name
		/// is set to a non-null string in the designer code.
		/// </summary>
		public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			string childLocationName = childLocation as string;
			if( mWorkingDirPathControl.Name == childLocationName )
			{
				selectionStart = 0;
				selectionLength = -1;
			}
			return base.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
		}

		protected override void Initialize()
		{
			// base.Initialize runs first, ahead of any use of Translator, Engine or
			// NewModelessForm below.
			base.Initialize();

			// Overlay the mExePathTextBox on top of mExePathCtrl for displaying multiple values.
			mExePathTextBox.Text = this.Translator.Translate("MULTIPLE_VALUES");
			// The multiple-values text box sits at the same spot as the path control (160, 8).
			// RefreshContents shows it only when both the path control and the path expression box
			// are hidden.
			mExePathTextBox.Location = mExePathCtrl.Location;

			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_SHOWNORM_A_LABEL_STRING", -1, "WINSTATE_SHOWNORM_A");
			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_SHOWMIN_A_LABEL_STRING", -1, "WINSTATE_SHOWMIN_A");
			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_SHOWMAX_A_LABEL_STRING", -1, "WINSTATE_SHOWMAX_A");
			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_SHOWNORM_NA_LABEL_STRING", -1, "WINSTATE_SHOWNORM_NA");
			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_SHOWMIN_NA_LABEL_STRING", -1, "WINSTATE_SHOWMIN_NA");
			mInitWinStateComboBox.Items.Insert(-1, "WINSTATE_HIDDEN_LABEL_STRING", -1, "WINSTATE_HIDDEN");
			mInitWinStateComboBox.Localize("CALLEXEC_STEP_TYPE");

			// Localize working directory combobox.
			mWorkingDirectoryOptionComboBox.Items.Insert(-1, "WORKING_DIRECTORY_EXE_DIR", -1, WORKING_DIR_EXE);
			mWorkingDirectoryOptionComboBox.Items.Insert(-1, "WORKING_DIRECTORY_SEQ_DIR", -1, WORKING_DIR_SEQ);
			mWorkingDirectoryOptionComboBox.Items.Insert(-1, "WORKING_DIRECTORY_CURR_DIR", -1, WORKING_DIR_DEFAULT);
			mWorkingDirectoryOptionComboBox.Items.Insert(-1, "WORKING_DIRECTORY_SPECIFIC_DIR", -1, WORKING_DIR_SPECIFIC);
			mWorkingDirectoryOptionComboBox.Localize("CALLEXEC_STEP_TYPE");

			// Plain property names use the shared specifier lookup. The absolute path,
			// exe-by-expression and working-directory controls use dedicated specifier classes
			// instead, most of them built with the engine.
			mExePathCtrl.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(EXE_PATH);

			mArgExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Arguments");

			mInitWinStateComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("InitialWindowState");

			mRemoteFormId = this.NewModelessForm("REMOTE_SETTINGS_DLG_TITLE", typeof(CallExecutableRemoteSettingsDialog));
			
			
			mAbsPathControl.PropertySpecifier = new CallExecutableAbsPathSpecifier(this.Engine);
			mExeByExprCheckBox.PropertySpecifier = new CallExecutableExeByExprSpecifier(this.Engine);
			mExePathExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(EXE_EXPR);
			mWorkingDirectoryOptionComboBox.PropertySpecifier = new CallExecutableWorkingDirOptionSpecifier();
			// The path control and the expression box both edit WorkingDir.Expr, the path control
			// through a string-to-expression specifier. The check box's specifier is given both
			// WorkingDir.IsExpr and WorkingDir.Expr.
			mWorkingDirPathControl.PropertySpecifier = new CallExecutableStringToExprSpecifier(this.Engine, "WorkingDir.Expr");
			mWorkingDirByExprCheckBox.PropertySpecifier = new CallExecutableIsExprSpecifier(this.Engine, "WorkingDir.IsExpr", "WorkingDir.Expr");
			mWorkingDirectoryExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("WorkingDir.Expr");

			// Builds five description|pattern pairs, the last being all files (*.*). Each
			// description is translated and each pattern stays literal.
			mExePathCtrl.FileDialogOptions.Filter = this.Translator.Translate("EXECUTABLE_FILES") + "|*.exe|" +
				this.Translator.Translate("COMMAND_FILES") + "|*.com|" +
				this.Translator.Translate("BATCH_FILES") + "|*.bat|" +
				this.Translator.Translate("PROGRAM_INFO_FILES") + "|*.pif|" +
				this.Translator.Translate("ALL_FILES") + "|*.*||";
			mExePathCtrl.FileDialogOptions.DefaultFilterIndex = 5;
			mExePathCtrl.IsCommand = true;
			// The working-directory path control's own absolute-path box is hidden here, and
			// nothing in this panel shows it again.
			mWorkingDirPathControl.AbsolutePathTextBox.Visible = false;
			mExePathCtrl.BrowseButtonToolTip = this.Translator.Translate("FILE_BROWSE");
			mExePathCtrl.FileDialogOptions.Title = this.Translator.Translate("SELECT_EXECUTABLE");
			mExePathCtrl.FileDialogOptions.OKButtonText = this.Translator.Translate("BROWSE_DLG_SELECT_BTN");
			mWorkingDirPathControl.BrowseButtonToolTip = this.Translator.Translate("DIR_BROWSE");
			mWorkingDirPathControl.FileDialogOptions.Title = this.Translator.Translate("SELECT_DIRECTORY");
			mWorkingDirPathControl.FileDialogOptions.OKButtonText = this.Translator.Translate("BROWSE_DLG_SELECT_BTN");
			mWorkingDirPathControl.FileDialogOptions.AdditionalFlags = 643;
			mWorkingDirPathControl.HighlightNonDefaultValues = false;
		}

		protected override void RefreshContents(RefreshReasons refreshReason)
		{
			// Context and CurrentSequenceFile are assigned ahead of the refreshes below, so each
			// control reloads against the current edit context.
			mArgExprEdit.Context = (SelectedSteps.EditManager.EditContext as PropertyObject);
			mExePathExpr.Context = (SelectedSteps.EditManager.EditContext as PropertyObject);
			mWorkingDirectoryExpr.Context = (SelectedSteps.EditManager.EditContext as PropertyObject);
			mExePathCtrl.CurrentSequenceFile = SelectedSteps.EditManager.EditContext.SequenceFile;
			mWorkingDirPathControl.CurrentSequenceFile = SelectedSteps.EditManager.EditContext.SequenceFile;

			mExePathCtrl.RefreshControlValue();
			mArgExprEdit.RefreshControlValue();
			mArgExprEdit.RefreshControlValue();
			mInitWinStateComboBox.RefreshControlValue();
			mAbsPathControl.RefreshControlValue();
			mExeByExprCheckBox.RefreshControlValue();
			mExePathExpr.RefreshControlValue();
			mWorkingDirectoryOptionComboBox.RefreshControlValue();
			mWorkingDirPathControl.RefreshControlValue();
			mWorkingDirectoryExpr.RefreshControlValue();
			mWorkingDirByExprCheckBox.RefreshControlValue();

			#region Visibility Handling
			// The check is on exact CheckState values. In the Indeterminate state both controls
			// are hidden, and the multiple-values text box is shown in their place further down.
			mExePathExpr.Visible = mExeByExprCheckBox.CheckState == CheckState.Checked;
			mExePathCtrl.Visible = mExeByExprCheckBox.CheckState == CheckState.Unchecked;

			// Traced cases: a null value with the path control visible shows the absolute-path
			// box, and so does true with the path control visible. False, or a hidden path
			// control, hides it. The path control's built-in absolute box takes the opposite
			// state, so at most one of the two appears.
			Object remoteExecution = SelectedSteps.GetPropertyAccessor("RemoteSettings.Enabled", PropertyObjectElements.PropObjElement_Subproperties).Value;
			if (remoteExecution == null && mExePathCtrl.Visible)
			{
				mAbsPathControl.Visible = true;
			}
			else if (remoteExecution != null && (bool) remoteExecution && mExePathCtrl.Visible)
			{
				mAbsPathControl.Visible = true;
			}
			else
			{
				mAbsPathControl.Visible = false;
			}			
			mExePathCtrl.AbsolutePathTextBox.Visible = !mAbsPathControl.Visible;

			// The browse dialog's extra flags are switched together with the absolute-path box, so
			// they must be updated whenever that visibility rule changes.
			if (mAbsPathControl.Visible)
			{
				mExePathCtrl.FileDialogOptions.AdditionalFlags = 131;
			}
			else
			{
				mExePathCtrl.FileDialogOptions.AdditionalFlags = 0;
			}
			
			Object workingDirOption = SelectedSteps.GetPropertyAccessor("WorkingDir.Source").Value;
			// A null Source gives false, so all three specific-directory controls hide. Example:
			// Source 3 with the check box unchecked shows the path control, checked shows the
			// expression box, and Indeterminate shows only the check box. Source 1 hides all
			// three.
			bool specificWorkingDir = workingDirOption != null && (double) workingDirOption == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC;
			mWorkingDirPathControl.Visible = specificWorkingDir && mWorkingDirByExprCheckBox.CheckState == CheckState.Unchecked;
			mWorkingDirByExprCheckBox.Visible = specificWorkingDir;
			mWorkingDirectoryExpr.Visible = specificWorkingDir && mWorkingDirByExprCheckBox.CheckState == CheckState.Checked;

			mExePathTextBox.Visible = !mExePathCtrl.Visible && !mExePathExpr.Visible;
			#endregion

			#region Reserved Name Handling

			// Both lists are indexed with the same i, one entry per selected step, and their
			// elements are cast straight to bool and double.
			ArrayList remoteExecutionSettings = (ArrayList)SelectedSteps.GetPropertyAccessor("RemoteSettings.Enabled").GetValues();
			ArrayList workingDirSettings = (ArrayList)SelectedSteps.GetPropertyAccessor("WorkingDir.Source").GetValues();

			bool invalidWorkingDir = false;
			bool remoteWorkingDir = false;
			bool seqUnsaved = false; // Unsaved Sequence	
			if (SelectedSteps.EditManager.EditContext.SequenceFile != null)
				seqUnsaved = (SelectedSteps.EditManager.EditContext.SequenceFile.Path == ""); 

			// Steps are scanned in order and the loop stops at the first step whose source is
			// WORKING_DIR_SEQ (2) and that is either remote or in an unsaved file. Example: step 0
			// is local with source 2 in an unsaved file, and step 1 is remote with source 2. Only
			// the unsaved message appears, because the loop exits at step 0.
			for (int i = 0; i < remoteExecutionSettings.Count; i++)
			{
				if ((bool) remoteExecutionSettings[i] && (double) workingDirSettings[i] == WORKING_DIR_SEQ)
				{
					remoteWorkingDir = true;
					break;
				} 
				else if (seqUnsaved && (double) workingDirSettings[i] == WORKING_DIR_SEQ)
				{
					invalidWorkingDir = true;
					break;
				}
			}

			// Stays empty when no step matched. It is still passed to SetError, so every refresh
			// overwrites the message left by the previous one.
			string displayString = string.Empty;
			if (invalidWorkingDir)
			{
				displayString = this.Translator.Translate("INVALID_WORKING_DIR_METHOD_UNSAVED");
			}
			else if (remoteWorkingDir)
			{
				displayString = this.Translator.Translate("INVALID_WORKING_DIR_METHOD_REMOTE");
			}

			this.mWorkingDirectoryErrorProvider.SetIconPadding(mWorkingDirectoryOptionComboBox, 0); 
			this.mWorkingDirectoryErrorProvider.SetIconAlignment(mWorkingDirectoryOptionComboBox, ErrorIconAlignment.MiddleLeft);
			this.mWorkingDirectoryErrorProvider.SetError(mWorkingDirectoryOptionComboBox, displayString, true);
			#endregion
		}

		protected override void RegisterForGotoLocation()
		{
			// Controls registered with a delegate are paired with the callbacks below, which work
			// out visibility from step properties rather than from each control's Visible flag.
			RegisterControlForGotoLocation(
				mExePathCtrl, new PropertyLocationTable.BoolDelegate(ExeIsPath));

			RegisterControlForGotoLocation(mArgExprEdit);
			RegisterControlForGotoLocation(mInitWinStateComboBox);
			RegisterControlForGotoLocation(mExeByExprCheckBox);

			RegisterControlForGotoLocation(
				mExePathExpr, new PropertyLocationTable.BoolDelegate(ExeIsExpr));

			RegisterControlForGotoLocation(mWorkingDirectoryOptionComboBox);

			RegisterControlForGotoLocation(
				mWorkingDirPathControl, new PropertyLocationTable.BoolDelegate(WorkingDirPathVisible));

			RegisterControlForGotoLocation(
				mWorkingDirByExprCheckBox, new PropertyLocationTable.BoolDelegate(WorkingDirByExprCheckBoxVisible));

			RegisterControlForGotoLocation(
				mWorkingDirectoryExpr, new PropertyLocationTable.BoolDelegate(WorkingDirExprVisible));
		}

		#region Goto helper Callbacks
		/// <summary>
		/// These read the panel's SelectedSteps property rather than the parameter. A null value
		/// makes both ExeIsPath and ExeIsExpr return false, so neither executable control is
		/// chosen.
		/// </summary>
		private bool ExeIsPath(StepCollection selectedSteps)
		{
			Object specifyExeByExpr = SelectedSteps.GetPropertyAccessor(SPECIFY_EXE_BY_EXPR).Value;
			return specifyExeByExpr != null && !((bool) specifyExeByExpr);
		}

		private bool ExeIsExpr(StepCollection selectedSteps)
		{
			Object specifyExeByExpr = SelectedSteps.GetPropertyAccessor(SPECIFY_EXE_BY_EXPR).Value;
			return specifyExeByExpr != null && (bool) specifyExeByExpr;
		}

		/// <summary>
		/// Mirrors the rule that shows the working-directory check box: Source must equal
		/// WORKING_DIR_SPECIFIC.
		/// </summary>
		private bool WorkingDirByExprCheckBoxVisible(StepCollection selectedSteps)
		{
			Object workingDirOption = SelectedSteps.GetPropertyAccessor("WorkingDir.Source").Value;
			return workingDirOption != null && (double) workingDirOption == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC;
		}

		/// <summary>
		/// Mirrors the expression-box rule, but reads WorkingDir.IsExpr directly; a null IsExpr or
		/// Source yields false.
		/// </summary>
		private bool WorkingDirExprVisible(StepCollection selectedSteps)
		{
			Object isExpr = SelectedSteps.GetPropertyAccessor("WorkingDir.IsExpr").Value;
			Object workingDirOption = SelectedSteps.GetPropertyAccessor("WorkingDir.Source").Value;
			return workingDirOption != null && (double) workingDirOption == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC
				&& isExpr != null && (bool) isExpr;
		}

		/// <summary>
		/// Counterpart of WorkingDirExprVisible: it requires IsExpr to be non-null and false, so a
		/// null value matches neither control.
		/// </summary>
		private bool WorkingDirPathVisible(StepCollection selectedSteps)
		{
			Object isExpr = SelectedSteps.GetPropertyAccessor("WorkingDir.IsExpr").Value;
			Object workingDirOption = SelectedSteps.GetPropertyAccessor("WorkingDir.Source").Value;
			return workingDirOption != null && (double) workingDirOption == CallExecutableSettingsPanel.WORKING_DIR_SPECIFIC
				&& isExpr != null && !((bool) isExpr);
		}
		#endregion

		private void remoteSettingsButton_Click(object sender, System.EventArgs e)
		{
			// Opens the form registered in Initialize under mRemoteFormId.
			ShowForm(mRemoteFormId);
		}

		#region IHelpSupport Interface Methods
		public string HelpFilePath
		{
			get
			{
				return string.Empty;
			}
		}

		public int HelpID
		{
			get
			{
				return 9330;
			}
		}
		#endregion

		private void mExeByExprCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			// All three committed-value handlers re-run RefreshContents, so visibility and the
			// working-directory warning follow each committed edit immediately.
			this.RefreshContents();
		}

		private void mWorkingDirectoryOptionComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			this.RefreshContents();
		}

		private void mWorkingDirByExprCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			this.RefreshContents();
		}
	}
}

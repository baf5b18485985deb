/*
 * Edits the message-popup layout settings of the selected TestStand steps: centering and position,
 * control order, button location and alignment, and the modal, floating and resize options.
 * Initialize binds each control to a property and fills the combo boxes with resource keys paired
 * with the numeric constants declared below. RefreshContents rebuilds the alignment choices from
 * the current button locations, gives the coordinate expressions their evaluation context, pulls
 * property values into every control, and then sets enable states. Committed-value events from the
 * center, modal and button-location controls rerun the enable and alignment logic, so the controls
 * stay consistent while the user edits.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEditTypes;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.Controls;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class MessagePopupLayoutPanel : StepTypeSettingsPanel, IHelpSupport
	{
		#region Constants

		/// <summary>
		/// TSMessagePopupPositions constants.
		/// </summary>
		public const double BOTTOM = 0;
		/// <summary>
		/// These position values are what the ButtonLocation property holds, and
		/// UpdateButtonAlignmentComboBox compares the selected steps' values against them.
		/// </summary>
		public const double RIGHT = 1;
		public const double TOP = 2;
		public const double LEFT = 3;
		/// <summary>
		/// ALIGN_CENTER is 0 and is offered in every button-location case, so it is the only
		/// alignment that is always available.
		/// </summary>
		public const double ALIGN_CENTER = 0;
		public const double ALIGN_LEFT = 1;
		public const double ALIGN_RIGHT = 2;
		public const double ALIGN_TOP = 3;
		public const double ALIGN_BOTTOM = 4;
		/// <summary>
		/// Each of the six values names one ordering of message, response and file; the
		/// control-order combo box stores the value of the chosen entry.
		/// </summary>
		public const double CtrlOrder_MessageResponseFile = 0;
		public const double CtrlOrder_MessageFileResponse = 1;
		public const double CtrlOrder_ResponseMessageFile = 2;
		public const double CtrlOrder_ResponseFileMessage = 3;
		public const double CtrlOrder_FileMessageResponse = 4;
		public const double CtrlOrder_FileResponseMessage = 5;
		/// <summary>
		/// The combo box lists these one entry at a time, so only 0, 1, 2 or 4 can be chosen there,
		/// never a sum of them.
		/// </summary>
		public const double ResizeOption_None = 0;
		public const double ResizeOption_Text = 1;
		public const double ResizeOption_Response = 2;
		public const double ResizeOption_File = 4;

		#endregion
		#region Designer Fields

		/// <summary>
		/// Designer container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mCenterDialogCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mTopCoordExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mTopCoordLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLeftCoordLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLeftCoordExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mControlOrderLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButtonLocLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButtonAlignmentLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mFloatCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mModalCheckBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mResizeLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mControlOrderComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mButtonLocationComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mButtonAlignmentComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mResizeOptionComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mCenterGroupBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSPanel mDialogCoordPanel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mControlArrangementGroupBox;
		/// <summary>
		/// Holds the dialog options: the modal and floating checkboxes and the resize combo box.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;

		#endregion
		#region MessagePopupLayoutPanel Construction

		public MessagePopupLayoutPanel()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		#endregion
		#region IHelpSupport

		public string HelpFilePath { get { return String.Empty; } }

		public int HelpID { get { return 9196; } }

		#endregion

		/// <summary>
		/// Initializes this panel.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Each control is tied to a property path such as "Position.Top" and reads and writes
			// through it.
			mCenterDialogCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CenterDialog");
			mTopCoordExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Position.Top");
			mLeftCoordExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Position.Left");
			mControlOrderComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CtrlArrangement");
			mButtonLocationComboBox.PropertySpecifier =
				new ButtonLocationPropertySpecifier();
			mButtonAlignmentComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ButtonAlignment");
			mFloatCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Floating");
			mModalCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Modal");
			mResizeOptionComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ResizeDialog");

			// Each Insert appends an entry whose text is a resource key and whose value is the
			// constant stored in the property; Localize then translates the keys with the step
			// type's category. Choosing the third entry stores 2.
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_1", -1, CtrlOrder_MessageResponseFile);
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_2", -1, CtrlOrder_MessageFileResponse);
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_3", -1, CtrlOrder_ResponseMessageFile);
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_4", -1, CtrlOrder_ResponseFileMessage);
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_5", -1, CtrlOrder_FileMessageResponse);
			mControlOrderComboBox.Items.Insert(-1, "CTRL_ARRANGEMENT_OPT_6", -1, CtrlOrder_FileResponseMessage);
			mControlOrderComboBox.Localize("MESSAGE_POPUP_STEP_TYPE");

			// Display order here differs from numeric order (TOP is 2, BOTTOM is 0), because each
			// entry carries its own value.
			mButtonLocationComboBox.Items.Insert(-1, "TOP", -1, TOP);
			mButtonLocationComboBox.Items.Insert(-1, "BOTTOM", -1, BOTTOM);
			mButtonLocationComboBox.Items.Insert(-1, "LEFT", -1, LEFT);
			mButtonLocationComboBox.Items.Insert(-1, "RIGHT", -1, RIGHT);
			mButtonLocationComboBox.Localize("MESSAGE_POPUP_STEP_TYPE");

			mResizeOptionComboBox.Items.Insert(-1, "NO_RESIZING", -1, ResizeOption_None);
			mResizeOptionComboBox.Items.Insert(-1, "RESIZE_TEXT", -1, ResizeOption_Text);
			mResizeOptionComboBox.Items.Insert(-1, "RESIZE_RESPONSE", -1, ResizeOption_Response);
			mResizeOptionComboBox.Items.Insert(-1, "RESIZE_IMAGE", -1, ResizeOption_File);
			mResizeOptionComboBox.Localize("MESSAGE_POPUP_STEP_TYPE");

			// Set AutoScrollMinSize and account for DPI scaling. AutoScrollMinSize is in logical coordinates that don't account
			// for DPI scaling, so the system ends up thinking the minimum size is smaller than it is because the physical location
			// of the controls is scaled depending on the DPI settings.
			using (Graphics g = CreateGraphics())
			{
				// The cast truncates. For example, the designer's 650 by 230 at 144 DPI becomes
				// 975 by 345, and at 96 DPI it stays unchanged.
				Size minimumSize = AutoScrollMinSize;
				minimumSize.Height = (int)(minimumSize.Height * g.DpiY / 96.0);
				minimumSize.Width = (int)(minimumSize.Width * g.DpiX / 96.0);
				AutoScrollMinSize = minimumSize;
			}
		}

		/// <summary>
		/// Refreshes this panel with the given refresh reasons copying data from the properties.
		/// </summary>
		/// <param name="refreshReason">The available reasons: SteppedSelectionChanged,
		/// ReadStateChanged, EditContextChanged.</param>
		protected override void RefreshContents(RefreshReasons refreshReason)
		{
			// Runs first so the alignment list matches the current button locations before its
			// value is refreshed. That method refreshes the alignment box itself, which is why it
			// is absent from the list below.
			UpdateButtonAlignmentComboBox();

			// The expression boxes take the edit context as a PropertyObject; the "as" cast yields
			// null if the context is some other type.
			mTopCoordExpr.Context = ((PropertySource)SelectedSteps).EditManager.EditContext as PropertyObject;
			mLeftCoordExpr.Context = ((PropertySource)SelectedSteps).EditManager.EditContext as PropertyObject;

            mCenterDialogCheckBox.RefreshControlValue();
			mTopCoordExpr.RefreshControlValue();
			mLeftCoordExpr.RefreshControlValue();
			mControlOrderComboBox.RefreshControlValue();
			mButtonLocationComboBox.RefreshControlValue();
			mResizeOptionComboBox.RefreshControlValue();
			mModalCheckBox.RefreshControlValue();
			mFloatCheckBox.RefreshControlValue();

			// Runs last so it reads the check states just refreshed above.
			UpdateEnable();
		}

		/// <summary>
		/// Register with the parent for goto the location.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			RegisterControlForGotoLocation(mCenterDialogCheckBox);
			RegisterControlForGotoLocation(mTopCoordExpr);
			RegisterControlForGotoLocation(mLeftCoordExpr);
			RegisterControlForGotoLocation(mControlOrderComboBox);
			RegisterControlForGotoLocation(mButtonLocationComboBox);
			RegisterControlForGotoLocation(mButtonAlignmentComboBox);
			RegisterControlForGotoLocation(mResizeOptionComboBox);
			RegisterControlForGotoLocation(mModalCheckBox);
			RegisterControlForGotoLocation(mFloatCheckBox);
		}

		#region Event Handling

		/// <summary>
		/// Update the enable state of the specify alignment expression when the center dialog 
		/// checkbox value changes.
		/// </summary>
		private void mCenterDialogCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateEnable();
		}

		/// <summary>
		/// Update the enable state of the resize option combobox when the modal checkbox
		/// changes.
		/// </summary>
		private void mModalCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			UpdateEnable();
		}

		#endregion
		#region Implementation

		/// <summary>
		/// Update the controls to the appropriate enable state.
		/// </summary>
		private void UpdateEnable()
		{
			// Only Unchecked enables the dependent controls, so a mixed (Indeterminate) selection
			// disables them too: resize options are available only when the dialog is not modal,
			// and coordinates only when it is not centered.
			mResizeOptionComboBox.Enabled = (mModalCheckBox.CheckState == CheckState.Unchecked);
			mTopCoordExpr.Enabled = (mCenterDialogCheckBox.CheckState == CheckState.Unchecked);
			mLeftCoordExpr.Enabled = (mCenterDialogCheckBox.CheckState == CheckState.Unchecked);
		}

		/// <summary>
		/// Repopulate the ButtonAlignmentCombobox depending upon the value of the
		/// ButtonLocationComboBox, causing this panel to refresh with the updated value
		/// </summary>
		private void UpdateButtonAlignmentComboBox()
		{
			// Cleared first so that repeated refreshes do not add duplicate entries.
			mButtonAlignmentComboBox.Items.Clear();
			// ArrayList.Contains compares with Equals, so a match requires boxed doubles equal to
			// the constants below.
			ArrayList buttonLocationValues =
				(ArrayList)((PropertyObjectCollectionBase)SelectedSteps).GetPropertyAccessor("ButtonLocation").GetValues();

			// With no TOP or BOTTOM among the values, buttons sit on a side, so vertical
			// alignments are offered. An empty list also takes this branch. Steps mixing TOP and
			// LEFT reach the last branch and get CENTER only.
			if (!buttonLocationValues.Contains(TOP) && !buttonLocationValues.Contains(BOTTOM))
			{
				mButtonAlignmentComboBox.Items.Insert(-1, "TOP", -1, ALIGN_TOP);
				mButtonAlignmentComboBox.Items.Insert(-1, "CENTER", -1, ALIGN_CENTER);
				mButtonAlignmentComboBox.Items.Insert(-1, "BOTTOM", -1, ALIGN_BOTTOM);
			}
			else if (!buttonLocationValues.Contains(LEFT) && !buttonLocationValues.Contains(RIGHT))
			{
				mButtonAlignmentComboBox.Items.Insert(-1, "LEFT", -1, ALIGN_LEFT);
				mButtonAlignmentComboBox.Items.Insert(-1, "CENTER", -1, ALIGN_CENTER);
				mButtonAlignmentComboBox.Items.Insert(-1, "RIGHT", -1, ALIGN_RIGHT);
			}
			else
			{
				mButtonAlignmentComboBox.Items.Insert(-1, "CENTER", -1, ALIGN_CENTER);
			}
			// Localized after filling, then refreshed so the stored alignment value is selected
			// among the new entries.
			mButtonAlignmentComboBox.Localize("MESSAGE_POPUP_STEP_TYPE");
            mButtonAlignmentComboBox.RefreshControlValue();
		}
		#endregion

		/// <summary>
		/// A new button location changes which alignments are valid, so the list is rebuilt at
		/// once.
		/// </summary>
		private void mButtonLocationComboBox_CommittedValue(object sender, EventArgs e)
		{
			UpdateButtonAlignmentComboBox();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
			// Called after the base disposal on both the disposing and the finalizing path.
			MessageBoxToolbox.CleanUp();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls, assigns resource keys as their text (translated using
		/// ResourceStringCategory), and wires the three committed-value handlers. Layout is
		/// suspended until every child has been added.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagePopupLayoutPanel));
			this.mCenterDialogCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mTopCoordExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mTopCoordLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mLeftCoordLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mLeftCoordExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mControlOrderLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mButtonLocLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mButtonAlignmentLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mFloatCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mModalCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mResizeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mControlOrderComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mButtonLocationComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mButtonAlignmentComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mResizeOptionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mCenterGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mDialogCoordPanel = new NationalInstruments.TestStand.SeqEdit.Support.TSPanel();
			this.mControlArrangementGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.mTopCoordExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mLeftCoordExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mControlOrderComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mButtonLocationComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mButtonAlignmentComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mResizeOptionComboBox)).BeginInit();
			this.mCenterGroupBox.SuspendLayout();
			this.mDialogCoordPanel.SuspendLayout();
			this.mControlArrangementGroupBox.SuspendLayout();
			this.tsGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mCenterDialogCheckBox
			// 
			this.mCenterDialogCheckBox.CommandDescription = "CHANGE_CENTER_DIALOG";
			this.mCenterDialogCheckBox.Location = new System.Drawing.Point(16, 4);
			this.mCenterDialogCheckBox.Name = "mCenterDialogCheckBox";
			this.mCenterDialogCheckBox.Size = new System.Drawing.Size(116, 17);
			this.mCenterDialogCheckBox.TabIndex = 0;
			this.mCenterDialogCheckBox.Text = "CENTER_DIALOG";
			this.mCenterDialogCheckBox.UseVisualStyleBackColor = true;
			this.mCenterDialogCheckBox.CommittedValue += new System.EventHandler(this.mCenterDialogCheckBox_CommittedValue);
			// 
			// mTopCoordExpr
			// 
			this.mTopCoordExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mTopCoordExpr.CommandDescription = "CHANGE_TOP_COORD";
			this.mTopCoordExpr.DisplayString = "";
			this.mTopCoordExpr.Label = this.mTopCoordLabel;
			this.mTopCoordExpr.Location = new System.Drawing.Point(148, 7);
			this.mTopCoordExpr.Name = "mTopCoordExpr";
			this.mTopCoordExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTopCoordExpr.OcxState")));
			this.mTopCoordExpr.Size = new System.Drawing.Size(585, 21);
			this.mTopCoordExpr.TabIndex = 0;
			// 
			// mTopCoordLabel
			// 
			this.mTopCoordLabel.Location = new System.Drawing.Point(6, 14);
			this.mTopCoordLabel.Name = "mTopCoordLabel";
			this.mTopCoordLabel.Size = new System.Drawing.Size(106, 13);
			this.mTopCoordLabel.TabIndex = 2;
			this.mTopCoordLabel.Text = "TOP_COORDINATE";
			// 
			// mLeftCoordLabel
			// 
			this.mLeftCoordLabel.Location = new System.Drawing.Point(6, 41);
			this.mLeftCoordLabel.Name = "mLeftCoordLabel";
			this.mLeftCoordLabel.Size = new System.Drawing.Size(110, 13);
			this.mLeftCoordLabel.TabIndex = 2;
			this.mLeftCoordLabel.Text = "LEFT_COORDINATE";
			// 
			// mLeftCoordExpr
			// 
			this.mLeftCoordExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mLeftCoordExpr.CommandDescription = "CHANGE_LEFT_COORD";
			this.mLeftCoordExpr.DisplayString = "";
			this.mLeftCoordExpr.Label = this.mLeftCoordLabel;
			this.mLeftCoordExpr.Location = new System.Drawing.Point(148, 34);
			this.mLeftCoordExpr.Name = "mLeftCoordExpr";
			this.mLeftCoordExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLeftCoordExpr.OcxState")));
			this.mLeftCoordExpr.Size = new System.Drawing.Size(585, 21);
			this.mLeftCoordExpr.TabIndex = 1;
			// 
			// mControlOrderLabel
			// 
			this.mControlOrderLabel.Location = new System.Drawing.Point(9, 25);
			this.mControlOrderLabel.Name = "mControlOrderLabel";
			this.mControlOrderLabel.Size = new System.Drawing.Size(104, 13);
			this.mControlOrderLabel.TabIndex = 3;
			this.mControlOrderLabel.Text = "CONTROL_ORDER";
			// 
			// mButtonLocLabel
			// 
			this.mButtonLocLabel.Location = new System.Drawing.Point(9, 55);
			this.mButtonLocLabel.Name = "mButtonLocLabel";
			this.mButtonLocLabel.Size = new System.Drawing.Size(112, 13);
			this.mButtonLocLabel.TabIndex = 3;
			this.mButtonLocLabel.Text = "BUTTON_LOCATION";
			// 
			// mButtonAlignmentLabel
			// 
			this.mButtonAlignmentLabel.Location = new System.Drawing.Point(9, 86);
			this.mButtonAlignmentLabel.Name = "mButtonAlignmentLabel";
			this.mButtonAlignmentLabel.Size = new System.Drawing.Size(121, 13);
			this.mButtonAlignmentLabel.TabIndex = 3;
			this.mButtonAlignmentLabel.Text = "BUTTON_ALIGNMENT";
			// 
			// mFloatCheckBox
			// 
			this.mFloatCheckBox.CommandDescription = "CHANGE_MAKE_FLOATING";
			this.mFloatCheckBox.Location = new System.Drawing.Point(16, 45);
			this.mFloatCheckBox.Name = "mFloatCheckBox";
			this.mFloatCheckBox.Size = new System.Drawing.Size(115, 17);
			this.mFloatCheckBox.TabIndex = 1;
			this.mFloatCheckBox.Text = "MAKE_FLOATING";
			this.mFloatCheckBox.UseVisualStyleBackColor = true;
			// 
			// mModalCheckBox
			// 
			this.mModalCheckBox.CommandDescription = "CHANGE_MAKE_MODAL";
			this.mModalCheckBox.Location = new System.Drawing.Point(16, 22);
			this.mModalCheckBox.Name = "mModalCheckBox";
			this.mModalCheckBox.Size = new System.Drawing.Size(100, 17);
			this.mModalCheckBox.TabIndex = 0;
			this.mModalCheckBox.Text = "MAKE_MODAL";
			this.mModalCheckBox.UseVisualStyleBackColor = true;
			this.mModalCheckBox.CommittedValue += new System.EventHandler(this.mModalCheckBox_CommittedValue);
			// 
			// mResizeLabel
			// 
			this.mResizeLabel.Location = new System.Drawing.Point(13, 65);
			this.mResizeLabel.Name = "mResizeLabel";
			this.mResizeLabel.Size = new System.Drawing.Size(93, 13);
			this.mResizeLabel.TabIndex = 2;
			this.mResizeLabel.Text = "RESIZE_OPTION";
			// 
			// mControlOrderComboBox
			// 
			this.mControlOrderComboBox.CommandDescription = "CHANGE_CONTROL_ORDER";
			this.mControlOrderComboBox.Label = this.mControlOrderLabel;
			this.mControlOrderComboBox.Location = new System.Drawing.Point(159, 21);
			this.mControlOrderComboBox.Name = "mControlOrderComboBox";
			this.mControlOrderComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mControlOrderComboBox.OcxState")));
			this.mControlOrderComboBox.Size = new System.Drawing.Size(204, 21);
			this.mControlOrderComboBox.TabIndex = 0;
			// 
			// mButtonLocationComboBox
			// 
			this.mButtonLocationComboBox.CommandDescription = "CHANGE_BUTTON_LOCATION";
			this.mButtonLocationComboBox.Label = this.mButtonLocLabel;
			this.mButtonLocationComboBox.Location = new System.Drawing.Point(159, 52);
			this.mButtonLocationComboBox.Name = "mButtonLocationComboBox";
			this.mButtonLocationComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButtonLocationComboBox.OcxState")));
			this.mButtonLocationComboBox.Size = new System.Drawing.Size(204, 21);
			this.mButtonLocationComboBox.TabIndex = 1;
			this.mButtonLocationComboBox.CommittedValue += new System.EventHandler(this.mButtonLocationComboBox_CommittedValue);
			// 
			// mButtonAlignmentComboBox
			// 
			this.mButtonAlignmentComboBox.CommandDescription = "CHANGE_BUTTON_ALIGNMENT";
			this.mButtonAlignmentComboBox.Label = this.mButtonAlignmentLabel;
			this.mButtonAlignmentComboBox.Location = new System.Drawing.Point(159, 81);
			this.mButtonAlignmentComboBox.Name = "mButtonAlignmentComboBox";
			this.mButtonAlignmentComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButtonAlignmentComboBox.OcxState")));
			this.mButtonAlignmentComboBox.Size = new System.Drawing.Size(204, 21);
			this.mButtonAlignmentComboBox.TabIndex = 2;
			// 
			// mResizeOptionComboBox
			// 
			this.mResizeOptionComboBox.CommandDescription = "CHANGE_RESIZE_OPTION";
			this.mResizeOptionComboBox.Location = new System.Drawing.Point(15, 79);
			this.mResizeOptionComboBox.Name = "mResizeOptionComboBox";
			this.mResizeOptionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mResizeOptionComboBox.OcxState")));
			this.mResizeOptionComboBox.Size = new System.Drawing.Size(204, 21);
			this.mResizeOptionComboBox.TabIndex = 3;
			// 
			// mCenterGroupBox
			// 
			this.mCenterGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mCenterGroupBox.Controls.Add(this.mDialogCoordPanel);
			this.mCenterGroupBox.Location = new System.Drawing.Point(4, 4);
			this.mCenterGroupBox.Name = "mCenterGroupBox";
			this.mCenterGroupBox.Size = new System.Drawing.Size(744, 86);
			this.mCenterGroupBox.TabIndex = 9;
			this.mCenterGroupBox.TabStop = false;
			// 
			// mDialogCoordPanel
			// 
			this.mDialogCoordPanel.Controls.Add(this.mLeftCoordExpr);
			this.mDialogCoordPanel.Controls.Add(this.mTopCoordExpr);
			this.mDialogCoordPanel.Controls.Add(this.mTopCoordLabel);
			this.mDialogCoordPanel.Controls.Add(this.mLeftCoordLabel);
			this.mDialogCoordPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mDialogCoordPanel.Location = new System.Drawing.Point(3, 16);
			this.mDialogCoordPanel.Name = "mDialogCoordPanel";
			this.mDialogCoordPanel.Size = new System.Drawing.Size(738, 67);
			this.mDialogCoordPanel.TabIndex = 3;
			// 
			// mControlArrangementGroupBox
			// 
			this.mControlArrangementGroupBox.Controls.Add(this.mButtonAlignmentComboBox);
			this.mControlArrangementGroupBox.Controls.Add(this.mButtonLocationComboBox);
			this.mControlArrangementGroupBox.Controls.Add(this.mControlOrderComboBox);
			this.mControlArrangementGroupBox.Controls.Add(this.mButtonAlignmentLabel);
			this.mControlArrangementGroupBox.Controls.Add(this.mButtonLocLabel);
			this.mControlArrangementGroupBox.Controls.Add(this.mControlOrderLabel);
			this.mControlArrangementGroupBox.Location = new System.Drawing.Point(4, 99);
			this.mControlArrangementGroupBox.Name = "mControlArrangementGroupBox";
			this.mControlArrangementGroupBox.Size = new System.Drawing.Size(380, 112);
			this.mControlArrangementGroupBox.TabIndex = 10;
			this.mControlArrangementGroupBox.TabStop = false;
			this.mControlArrangementGroupBox.Text = "CONTROL_ARRANGEMENT";
			// 
			// tsGroupBox1
			// 
			this.tsGroupBox1.Controls.Add(this.mResizeOptionComboBox);
			this.tsGroupBox1.Controls.Add(this.mFloatCheckBox);
			this.tsGroupBox1.Controls.Add(this.mModalCheckBox);
			this.tsGroupBox1.Controls.Add(this.mResizeLabel);
			this.tsGroupBox1.Location = new System.Drawing.Point(390, 99);
			this.tsGroupBox1.Name = "tsGroupBox1";
			this.tsGroupBox1.Size = new System.Drawing.Size(237, 112);
			this.tsGroupBox1.TabIndex = 11;
			this.tsGroupBox1.TabStop = false;
			this.tsGroupBox1.Text = "DIALOG_OPTIONS";
			// 
			// MessagePopupLayoutPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(650, 230);
			this.Controls.Add(this.tsGroupBox1);
			this.Controls.Add(this.mControlArrangementGroupBox);
			this.Controls.Add(this.mCenterDialogCheckBox);
			this.Controls.Add(this.mCenterGroupBox);
			this.Name = "MessagePopupLayoutPanel";
			this.ResourceStringCategory = "MESSAGE_POPUP_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mTopCoordExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mLeftCoordExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mControlOrderComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mButtonLocationComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mButtonAlignmentComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mResizeOptionComboBox)).EndInit();
			this.mCenterGroupBox.ResumeLayout(false);
			this.mDialogCoordPanel.ResumeLayout(false);
			this.mDialogCoordPanel.PerformLayout();
			this.mControlArrangementGroupBox.ResumeLayout(false);
			this.mControlArrangementGroupBox.PerformLayout();
			this.tsGroupBox1.ResumeLayout(false);
			this.tsGroupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

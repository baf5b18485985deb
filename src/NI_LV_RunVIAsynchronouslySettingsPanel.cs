using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.AdapterAPI;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;


namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NI_LV_RunVIAsynchronouslySettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabel1;
		private TSExprTextBox mThreadRefExprEdit;
		private TSCheckBox mAutoWaitCheckBox;
		private TSGroupBox mRemoteSystemInfoGroupBox;
		private TSTextBox mTimeoutEdit;
		private TSTextBoxContainer mTimeoutEditContainer;
		private TSLabel tsLabel3;
		private TSTextBox mPortNumberEdit;
		private TSTextBoxContainer mPortNumberEditContainer;
		private TSLabel tsLabel2;
		private TSCheckBox mHostByExprCheckBox;
		private TSExprTextBox mHostNameExprEdit;
		private TSLabel tsLabel4;
		private System.ComponentModel.IContainer components;
		private TSLabel tsLabel5;
		private TSTextBox mVIPathTextBox;
		private TSTextBoxContainer mVIPathTextBoxContainer;
		private TSButton mSpecifyVIButton;
		private TSGroupBox mContextToUseGroupBox;
		private TSRadioButton mUseContextOfCallingThreadRadioButton;
		private TSRadioButton mUseContextOfNewThreadRadioButton;

		/// <summary>
		/// Custom-button id for the host editor's browse button; SetCustomIcon registers it,
		/// UpdateHostNameControl looks the button up by it, and the click handler compares each
		/// clicked button's Kind against it, so these three uses must keep the same value.
		/// </summary>
		private const int ID_BROWSE_FOR_COMPUTER = 1000;

		public NI_LV_RunVIAsynchronouslySettingsPanel ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Disposes the component container that InitializeComponent filled before letting the base
		/// class release the control itself.
		/// </summary>
		protected override void Dispose ( bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		// This Designer reads this method - do not modify it.  
		void InitializeComponent ()
		{
			// Supplies the saved OcxState blobs that the two ActiveX expression editors need at
			// creation.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_LV_RunVIAsynchronouslySettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mThreadRefExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mAutoWaitCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mRemoteSystemInfoGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mTimeoutEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mTimeoutEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mPortNumberEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mPortNumberEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mHostByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mHostNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.tsLabel4 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsLabel5 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mVIPathTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mVIPathTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mSpecifyVIButton = new NationalInstruments.TestStand.SeqEdit.Support.TSButton();
			this.mUseContextOfNewThreadRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mContextToUseGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mUseContextOfCallingThreadRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.mThreadRefExprEdit)).BeginInit();
			// Layout is suspended on both group boxes and the panel while children are added and
			// placed, and resumed in reverse order at the end, so each container lays out once
			// instead of after every change.
			this.mRemoteSystemInfoGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mHostNameExprEdit)).BeginInit();
			this.mContextToUseGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// tsLabel1
			//
			this.tsLabel1.AutoSize = false;
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(6, 114);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(325, 18);
			this.tsLabel1.TabIndex = 12;
			// Captions here are upper-case keys in the same style as those passed to
			// Translator.Translate below, read under the panel's ResourceStringCategory.
			this.tsLabel1.Text = "STORE_THREAD_REF_EXPR_LABEL";
			//
			// mThreadRefExprEdit
			//
			this.mThreadRefExprEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mThreadRefExprEdit.CommandDescription = "EDIT_STORE_THREAD_REFERENCE_EXPRESSION";
			this.mThreadRefExprEdit.Label = this.tsLabel1;
			this.mThreadRefExprEdit.Location = new System.Drawing.Point(337, 114);
			this.mThreadRefExprEdit.Name = "mThreadRefExprEdit";
			// Restores the editor's ActiveX state from the resource file; the cast fails if the
			// stored object is not an AxHost.State.
			this.mThreadRefExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mThreadRefExprEdit.OcxState")));
			this.mThreadRefExprEdit.Size = new System.Drawing.Size(400, 19);
			this.mThreadRefExprEdit.TabIndex = 13;
			//
			// mAutoWaitCheckBox
			//
			this.mAutoWaitCheckBox.CommandDescription = "CHANGE_AUTOMATICALLY_WAIT_FOR_THREAD";
			this.mAutoWaitCheckBox.Location = new System.Drawing.Point(9, 136);
			this.mAutoWaitCheckBox.Name = "mAutoWaitCheckBox";
			this.mAutoWaitCheckBox.Size = new System.Drawing.Size(129, 17);
			this.mAutoWaitCheckBox.TabIndex = 14;
			this.mAutoWaitCheckBox.Text = "AUTO_WAIT_LABEL";
			this.mAutoWaitCheckBox.UseVisualStyleBackColor = true;
			//
			// mRemoteSystemInfoGroupBox
			//
			this.mRemoteSystemInfoGroupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.mTimeoutEditContainer);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.mHostByExprCheckBox);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.mHostNameExprEdit);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.mPortNumberEditContainer);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.tsLabel4);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.tsLabel2);
			this.mRemoteSystemInfoGroupBox.Controls.Add(this.tsLabel3);
			this.mRemoteSystemInfoGroupBox.Location = new System.Drawing.Point(9, 5);
			this.mRemoteSystemInfoGroupBox.Name = "mRemoteSystemInfoGroupBox";
			this.mRemoteSystemInfoGroupBox.Size = new System.Drawing.Size(728, 73);
			this.mRemoteSystemInfoGroupBox.TabIndex = 1;
			this.mRemoteSystemInfoGroupBox.TabStop = false;
			this.mRemoteSystemInfoGroupBox.Text = "REMOTE_SYSTEM_DECO_LABEL";
			//
			// mTimeoutEdit
			//
			this.mTimeoutEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.mTimeoutEdit.CommandDescription = "EDIT_TIMEOUT";
			this.mTimeoutEdit.DisplayString = "";
			this.mTimeoutEdit.Label = this.tsLabel3;
			this.mTimeoutEdit.Location = new System.Drawing.Point(649, 46);
			this.mTimeoutEdit.MaxLength = 0;
			this.mTimeoutEdit.Name = "mTimeoutEdit";
			// Numeric Int32 input; the port edit below uses the same setting, and
			// mSpecifyVIButton_Click casts both controls' default values to int.
			this.mTimeoutEdit.Numeric = true;
			this.mTimeoutEdit.NumericType = NationalInstruments.TestStand.SeqEdit.Support.NumericType.Int32;
			this.mTimeoutEdit.Size = new System.Drawing.Size(71, 20);
			this.mTimeoutEdit.TabIndex = 8;
			//
			// mTimeoutEditContainer
			//
			this.mTimeoutEditContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.mTimeoutEditContainer.Location = new System.Drawing.Point(649, 46);
			this.mTimeoutEditContainer.Name = "mTimeoutEditContainer";
			this.mTimeoutEditContainer.Size = new System.Drawing.Size(71, 20);
			this.mTimeoutEditContainer.TabIndex = 8;
			// The container occupies the same bounds and tab index as the text box it wraps, and
			// only the container is added to the group box, so the text box is shown and tabbed to
			// through it.
			this.mTimeoutEditContainer.ChildControl = mTimeoutEdit;
			//
			// tsLabel3
			//
			this.tsLabel3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel3.Location = new System.Drawing.Point(509, 48);
			this.tsLabel3.Name = "tsLabel3";
			this.tsLabel3.Size = new System.Drawing.Size(95, 13);
			this.tsLabel3.TabIndex = 7;
			this.tsLabel3.Text = "TIMEOUT_LABEL";
			//
			// mPortNumberEdit
			//
			this.mPortNumberEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.mPortNumberEdit.CommandDescription = "EDIT_PORT_NUMBER";
			this.mPortNumberEdit.DisplayString = "";
			this.mPortNumberEdit.Label = this.tsLabel2;
			this.mPortNumberEdit.Location = new System.Drawing.Point(649, 18);
			this.mPortNumberEdit.MaxLength = 0;
			this.mPortNumberEdit.Name = "mPortNumberEdit";
			this.mPortNumberEdit.Numeric = true;
			this.mPortNumberEdit.NumericType = NationalInstruments.TestStand.SeqEdit.Support.NumericType.Int32;
			this.mPortNumberEdit.Size = new System.Drawing.Size(71, 20);
			this.mPortNumberEdit.TabIndex = 5;
			//
			// mPortNumberEditContainer
			//
			this.mPortNumberEditContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.mPortNumberEditContainer.Location = new System.Drawing.Point(649, 18);
			this.mPortNumberEditContainer.Name = "mPortNumberEditContainer";
			this.mPortNumberEditContainer.Size = new System.Drawing.Size(71, 20);
			this.mPortNumberEditContainer.TabIndex = 5;
			this.mPortNumberEditContainer.ChildControl = mPortNumberEdit;
			//
			// tsLabel2
			//
			this.tsLabel2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.tsLabel2.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel2.Location = new System.Drawing.Point(509, 21);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Size = new System.Drawing.Size(129, 13);
			this.tsLabel2.TabIndex = 4;
			this.tsLabel2.Text = "PORT_NUMBER_LABEL";
			//
			// mHostByExprCheckBox
			//
			this.mHostByExprCheckBox.CommandDescription = "CHANGE_SPECIFY_HOST_BY_EXPRESSION";
			this.mHostByExprCheckBox.Location = new System.Drawing.Point(118, 45);
			this.mHostByExprCheckBox.Name = "mHostByExprCheckBox";
			this.mHostByExprCheckBox.Size = new System.Drawing.Size(201, 17);
			this.mHostByExprCheckBox.TabIndex = 6;
			this.mHostByExprCheckBox.Text = "SPECIFY_HOST_BY_EXPRESSION";
			this.mHostByExprCheckBox.UseVisualStyleBackColor = true;
			// Re-runs UpdateHostNameControl as soon as the checkbox commits, so the browse button
			// and text type follow the new state without waiting for the next refresh.
			this.mHostByExprCheckBox.CommittedValue += new System.EventHandler(this.mHostByExprCheckBox_CommittedValue);
			//
			// mHostNameExprEdit
			//
			this.mHostNameExprEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mHostNameExprEdit.CommandDescription = "EDIT_HOSTNAME";
			this.mHostNameExprEdit.Label = this.tsLabel4;
			this.mHostNameExprEdit.Location = new System.Drawing.Point(118, 21);
			this.mHostNameExprEdit.Name = "mHostNameExprEdit";
			this.mHostNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mHostNameExprEdit.OcxState")));
			this.mHostNameExprEdit.Size = new System.Drawing.Size(370, 19);
			this.mHostNameExprEdit.TabIndex = 3;
			// Routes clicks on the editor's custom buttons to the browse handler, which acts only
			// on the ID_BROWSE_FOR_COMPUTER button.
			this.mHostNameExprEdit.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mHostNameExprEdit_ButtonClick);
			//
			// tsLabel4
			//
			this.tsLabel4.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel4.Location = new System.Drawing.Point(9, 27);
			this.tsLabel4.Name = "tsLabel4";
			this.tsLabel4.Size = new System.Drawing.Size(68, 13);
			this.tsLabel4.TabIndex = 2;
			this.tsLabel4.Text = "HOSTNAME";
			//
			// tsLabel5
			//
			this.tsLabel5.AutoSize = false;
			this.tsLabel5.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel5.Location = new System.Drawing.Point(6, 89);
			this.tsLabel5.Name = "tsLabel5";
			this.tsLabel5.Size = new System.Drawing.Size(325, 16);
			this.tsLabel5.TabIndex = 9;
			this.tsLabel5.Text = "SPECIFIED_VI_LABEL";
			//
			// mVIPathTextBox
			//
			this.mVIPathTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mVIPathTextBox.CommandDescription = "EDIT_SPECIFY_VI";
			this.mVIPathTextBox.DisplayString = "";
			this.mVIPathTextBox.Label = this.tsLabel5;
			this.mVIPathTextBox.Location = new System.Drawing.Point(337, 86);
			this.mVIPathTextBox.MaxLength = 0;
			this.mVIPathTextBox.Name = "mVIPathTextBox";
			// Display-only: UpdatePathTextBox writes the summary, and the VI is changed only
			// through mSpecifyVIButton.
			this.mVIPathTextBox.ReadOnly = true;
			this.mVIPathTextBox.Size = new System.Drawing.Size(370, 20);
			this.mVIPathTextBox.TabIndex = 10;
			//
			// mVIPathTextBoxContainer
			//
			this.mVIPathTextBoxContainer.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mVIPathTextBoxContainer.Location = new System.Drawing.Point(337, 86);
			this.mVIPathTextBoxContainer.Name = "mVIPathTextBoxContainer";
			this.mVIPathTextBoxContainer.Size = new System.Drawing.Size(370, 20);
			this.mVIPathTextBoxContainer.TabIndex = 10;
			this.mVIPathTextBoxContainer.ChildControl = mVIPathTextBox;
			//
			// mSpecifyVIButton
			//
			this.mSpecifyVIButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.mSpecifyVIButton.Location = new System.Drawing.Point(713, 84);
			this.mSpecifyVIButton.Name = "mSpecifyVIButton";
			this.mSpecifyVIButton.Size = new System.Drawing.Size(24, 24);
			this.mSpecifyVIButton.TabIndex = 11;
			this.mSpecifyVIButton.UseVisualStyleBackColor = true;
			// Opens the module dialog through the undo-aware or read-only invoker path.
			this.mSpecifyVIButton.Click += new System.EventHandler(this.mSpecifyVIButton_Click);
			//
			// mUseContextOfNewThreadRadioButton
			//
			this.mUseContextOfNewThreadRadioButton.AutoSize = true;
			this.mUseContextOfNewThreadRadioButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.mUseContextOfNewThreadRadioButton.CommandDescription = "CHANGE_USE_CONTEXT_OF_NEW_THREAD";
			this.mUseContextOfNewThreadRadioButton.Location = new System.Drawing.Point(12, 42);
			this.mUseContextOfNewThreadRadioButton.Name = "mUseContextOfNewThreadRadioButton";
			this.mUseContextOfNewThreadRadioButton.Size = new System.Drawing.Size(246, 17);
			this.mUseContextOfNewThreadRadioButton.TabIndex = 17;
			this.mUseContextOfNewThreadRadioButton.Text = "USE_CONTEXT_OF_NEW_THREAD_LABEL";
			this.mUseContextOfNewThreadRadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.mUseContextOfNewThreadRadioButton.UseVisualStyleBackColor = true;
			//
			// mContextToUseGroupBox
			//
			this.mContextToUseGroupBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.mContextToUseGroupBox.Controls.Add(this.mUseContextOfCallingThreadRadioButton);
			this.mContextToUseGroupBox.Controls.Add(this.mUseContextOfNewThreadRadioButton);
			this.mContextToUseGroupBox.Location = new System.Drawing.Point(9, 160);
			this.mContextToUseGroupBox.Name = "mContextToUseGroupBox";
			this.mContextToUseGroupBox.Size = new System.Drawing.Size(728, 68);
			this.mContextToUseGroupBox.TabIndex = 15;
			this.mContextToUseGroupBox.TabStop = false;
			this.mContextToUseGroupBox.Text = "CONTEXT_TO_USE_DECO_LABEL";
			//
			// mUseContextOfCallingThreadRadioButton
			//
			this.mUseContextOfCallingThreadRadioButton.AutoSize = true;
			this.mUseContextOfCallingThreadRadioButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.mUseContextOfCallingThreadRadioButton.CommandDescription = "CHANGE_USE_CONTEXT_OF_NEW_THREAD";
			this.mUseContextOfCallingThreadRadioButton.DefaultValue = true;
			this.mUseContextOfCallingThreadRadioButton.Location = new System.Drawing.Point(12, 19);
			this.mUseContextOfCallingThreadRadioButton.Name = "mUseContextOfCallingThreadRadioButton";
			// Both radio buttons are given the same specifier in Initialize; NegateValue on this
			// one, with a default of true, lets it show the opposite of the new-thread button from
			// one stored value.
			this.mUseContextOfCallingThreadRadioButton.NegateValue = true;
			this.mUseContextOfCallingThreadRadioButton.Size = new System.Drawing.Size(265, 17);
			this.mUseContextOfCallingThreadRadioButton.TabIndex = 16;
			this.mUseContextOfCallingThreadRadioButton.Text = "USE_CONTEXT_OF_CALLING_THREAD_LABEL";
			this.mUseContextOfCallingThreadRadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.mUseContextOfCallingThreadRadioButton.UseVisualStyleBackColor = true;
			//
			// NI_LV_RunVIAsynchronouslySettingsPanel
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMargin = new System.Drawing.Size(2, 2);
			// Keeps at least 695 pixels of width, so a narrower panel scrolls horizontally instead
			// of squeezing the right-anchored edits onto their labels.
			this.AutoScrollMinSize = new System.Drawing.Size(695, 0);
			this.Controls.Add(this.mContextToUseGroupBox);
			this.Controls.Add(this.mThreadRefExprEdit);
			this.Controls.Add(this.mSpecifyVIButton);
			this.Controls.Add(this.mVIPathTextBoxContainer);
			this.Controls.Add(this.tsLabel5);
			this.Controls.Add(this.mRemoteSystemInfoGroupBox);
			this.Controls.Add(this.mAutoWaitCheckBox);
			this.Controls.Add(this.tsLabel1);
			this.Name = "NI_LV_RunVIAsynchronouslySettingsPanel";
			// Category under which the panel's key-like captions are looked up.
			this.ResourceStringCategory = "NI_LV_RUNVIASYNCHRONOUSLY_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mThreadRefExprEdit)).EndInit();
			this.mRemoteSystemInfoGroupBox.ResumeLayout(false);
			this.mRemoteSystemInfoGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mHostNameExprEdit)).EndInit();
			this.mContextToUseGroupBox.ResumeLayout(false);
			this.mContextToUseGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Runs after base.Initialize, binding each control to the property it edits; the
		/// remote-system fields use dedicated specifier classes, while the thread-reference
		/// expression and auto-wait flag are looked up by property path.
		/// </summary>
		protected override void Initialize ()
		{
			base.Initialize ();

			mSpecifyVIButton.Image = TSImages.ImageList.Images["lvadapt.ico"];

			mHostNameExprEdit.PropertySpecifier = new HostNamePropertySpecifier();
			// Adds the browse button under ID_BROWSE_FOR_COMPUTER; UpdateHostNameControl later
			// shows or hides it.
			mHostNameExprEdit.SetCustomIcon("NI_SequenceEditor\\StepSettings\\ni_hostbrowse.ico", ID_BROWSE_FOR_COMPUTER);
			mHostByExprCheckBox.PropertySpecifier = new HostByExprPropertySpecifier();
			mPortNumberEdit.PropertySpecifier = new PortPropertySpecifier();
			mTimeoutEdit.PropertySpecifier = new TimeoutPropertySpecifier();
			mThreadRefExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TS.SData.AsyncThreadExpr");
			mAutoWaitCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TS.SData.AutoWaitAsync");
			// Both radio buttons share one specifier type, and NegateValue on the calling-thread
			// button inverts its reading.
			mUseContextOfCallingThreadRadioButton.PropertySpecifier = new UseContextOfNewThreadSpecifier();
			mUseContextOfNewThreadRadioButton.PropertySpecifier = new UseContextOfNewThreadSpecifier();
		}

		/// <summary>
		/// Points both expression editors at the current edit context before any refresh, so
		/// expression values are read against that context, then reloads every bound control.
		/// UpdateHostNameControl must run after mHostByExprCheckBox has refreshed, because it reads
		/// that checkbox's Checked state; UpdatePathTextBox runs last because it rewrites the VI
		/// box after its own refresh.
		/// </summary>
		protected override void RefreshContents (StepSettingsPanel.RefreshReasons refreshReason)
		{
			PropertyObject editContext = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			this.mThreadRefExprEdit.Context = editContext;
			this.mHostNameExprEdit.Context = editContext;
			
			mThreadRefExprEdit.RefreshControlValue();
			mAutoWaitCheckBox.RefreshControlValue();
			mHostNameExprEdit.RefreshControlValue();
			mHostByExprCheckBox.RefreshControlValue();
			mPortNumberEdit.RefreshControlValue();
			mTimeoutEdit.RefreshControlValue();
			mVIPathTextBox.RefreshControlValue();
			mUseContextOfCallingThreadRadioButton.RefreshControlValue();
			mUseContextOfNewThreadRadioButton.RefreshControlValue();

			UpdateHostNameControl();
			UpdatePathTextBox();
		}

		/// <summary>
		/// Registers the controls that go-to-location commands can target; only the calling-thread
		/// button of the radio pair is listed.
		/// </summary>
		protected override void RegisterForGotoLocation ()
		{
			base.RegisterControlForGotoLocation (mHostNameExprEdit);
			base.RegisterControlForGotoLocation (mHostByExprCheckBox);
			base.RegisterControlForGotoLocation (mPortNumberEdit);
			base.RegisterControlForGotoLocation (mTimeoutEdit);
			base.RegisterControlForGotoLocation (mThreadRefExprEdit);
			base.RegisterControlForGotoLocation (mAutoWaitCheckBox);
			base.RegisterControlForGotoLocation (mVIPathTextBox);
			base.RegisterControlForGotoLocation (mUseContextOfCallingThreadRadioButton);
		}

		/// <summary>
		/// When the checkbox is checked, the browse button is hidden and the host text is treated
		/// as an expression; when it is unchecked, the button is shown and the text is an unquoted
		/// host string.
		/// </summary>
		private void UpdateHostNameControl ()
		{
			bool hostByExpr = mHostByExprCheckBox.Checked;
			mHostNameExprEdit.Buttons.GetItem(ID_BROWSE_FOR_COMPUTER, SpecifyExpressionEditButton.TSSpecifyExprEditCustomButton).Visible = !hostByExpr;
			mHostNameExprEdit.TextType = hostByExpr ? TextTypes.TextTypes_TSExpr : TextTypes.TextTypes_UnquotedString;
		}

		/// <summary>
		/// Guards Path.GetFileName, which can throw on invalid path characters, so text that is not
		/// a valid path is shown whole. For example, a path ending in folder\Calc.vi yields
		/// Calc.vi.
		/// </summary>
		private string GetFileName(string path)
		{
			if (TSPath.HasInvalidPathChars(path))
				return path;
			else
				return Path.GetFileName(path);
		}

		/// <summary>
		/// Builds the read-only summary of the single selected step's VIModule. With zero or
		/// several steps selected, it clears the box and sets the button tip to ask for one step; a
		/// read-only file then replaces the normal tip. The text depends on the call type.
		/// </summary>
		private void UpdatePathTextBox()
		{
			if (this.SelectedSteps.Count != 1)
			{
				mSpecifyVIButton.ToolTipText = Translator.Translate ( "SELECT_SINGLE_STEP_TIP" );
				mVIPathTextBox.Text = "";
				return;
			}

			mSpecifyVIButton.ToolTipText = Translator.Translate ( "SPECIFY_VI_TIP" );
			if ( this.SelectedSteps.EditManager.ReadOnly )
				mSpecifyVIButton.ToolTipText = Translator.Translate ( "FILE_READ_ONLY" );

			PropertyObject step = this.SelectedSteps[0].AsPropertyObject();
			// Reads the step's VIModule as a LabVIEWModule; every later line of this method
			// dereferences it.
			LabVIEWModule vi = step.GetPropertyObject("VIModule", 0) as LabVIEWModule;
  
			switch ( vi.CallType )
			{
				case LabVIEWCallTypes.lvCallTypeVI:
				{
					if (vi.VIType == LabVIEWVITypes.lvVINormal)
					{
						// With no project, only the VI's file name is shown. With a project, the
						// project file name is followed by # and the VI path as stored, e.g.
						// X.lvproj#Calc.vi.
						if (vi.ProjectPath.Length==0)
							mVIPathTextBox.Text = GetFileName(vi.VIPath);
						else
							mVIPathTextBox.Text = GetFileName(vi.ProjectPath) + "#" + vi.VIPath;					    
					}
					else
					{						
						// Express VIs show their name plus a translated suffix; an empty name
						// stays empty rather than showing the suffix alone.
						mVIPathTextBox.Text = vi.ExpressVIName;
						if ( mVIPathTextBox.Text.Length > 0 )
							mVIPathTextBox.Text += " " + Translator.Translate ( "EXPRESS_VI" );
					}					
					return;
				}
				case LabVIEWCallTypes.lvCallTypeClassMethod:
				{
					// Class-method calls show the class file name, then #, then the call name,
					// e.g. Shape.lvclass#Area; with a project, the project file name and another #
					// come first.
					if (vi.ProjectPath.Length==0)
						mVIPathTextBox.Text = GetFileName(vi.ClassPath) + "#" + vi.CallName;
					else
						mVIPathTextBox.Text = GetFileName(vi.ProjectPath) + "#" + GetFileName(vi.ClassPath) + "#" + vi.CallName;					    
					return;
				}
				case LabVIEWCallTypes.lvCallTypeNode:
				{
					string nodeLibraryName = vi.NodeLibraryName;
					string nodeLibraryGenericTypeName = vi.NodeLibraryGenericTypeName;
					string nodeClassDataName = vi.NodeClassDataName;					

					string specifiedVIString;
					// The generic type name is preferred over the library name. When both that
					// name and the class data name are empty, the result is the lone separator
					// ":", which is turned into an empty string. Any call type outside these three
					// cases leaves the box's text unchanged.
					if(nodeLibraryGenericTypeName.Length>0)
						specifiedVIString = nodeLibraryGenericTypeName + ":" + nodeClassDataName;
					else
						specifiedVIString = nodeLibraryName + ":" + nodeClassDataName;

					if(specifiedVIString==":")
						specifiedVIString="";

					mVIPathTextBox.Text = specifiedVIString;
					break;
				}
			}
		}


		/// <summary>
		/// Acts only on the browse button: the dialog opens on the current host text, and the
		/// chosen host is written back only when the dialog returns true, so a cancel leaves the
		/// text as it was.
		/// </summary>
		private void mHostNameExprEdit_ButtonClick ( object sender, NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEvent e )
		{
			if ( e.btn.Kind == ID_BROWSE_FOR_COMPUTER )
			{
				string host = mHostNameExprEdit.Text;
				if ( MiscUtil.DisplayBrowserForComputerDialog(this, ref host) )
					mHostNameExprEdit.SetControlValue(host);
			}
		}

		/// <summary>
		/// Keeps the host editor's mode in step with the checkbox as soon as its value commits.
		/// </summary>
		private void mHostByExprCheckBox_CommittedValue ( object sender, EventArgs e )
		{
			UpdateHostNameControl();
		}

		#region IHelpSupport Members

		public string HelpFilePath
		{
			get { return string.Empty;  }
		}

		/// <summary>
		/// Fixed help id, reported together with an empty help file path.
		/// </summary>
		public int HelpID
		{
			get { return 9206; }
		}

		#endregion

		/// <summary>
		/// Public entry point that runs the same module edit but discards whether the dialog was
		/// accepted.
		/// </summary>
		public static void specifyVI(Engine engine, Sequence sequence, PropertyObject rootPropertyObject, bool readOnly)
		{
			SpecifyVI_Internal(engine, sequence, rootPropertyObject, readOnly);
		}

		/// <summary>
		/// Used by the specify button when the edit manager is read-only. It expects the root to be
		/// a Step and arguments[0] to be a SequenceContext, and opens the module dialog in
		/// read-only mode without undo state.
		/// </summary>
		internal class ViewModuleMethodSpecifier : INonModifyingMethodSpecifier
		{
			#region INonModifyingMethodSpecifier Members

			public void Invoke(int index, PropertyObject rootPropertyObject, ref object returnValue, ref object invokeData, params object[] arguments)
			{
				Step step = rootPropertyObject as Step;
				SequenceContext context = arguments[0] as SequenceContext;
				NI_LV_RunVIAsynchronouslySettingsPanel.SpecifyVI_Internal(context.Engine, step.Sequence, rootPropertyObject, true);	
			}

			#endregion

		}

		/// <summary>
		/// Edits VIModule through a temporary step instead of in place. The step count taken first
		/// is both the insertion index, so the temporary step is appended at the end of the main
		/// group, and the check used afterwards to decide whether one was inserted. Returns true
		/// only when the module dialog reports acceptance.
		/// </summary>
		public static bool SpecifyVI_Internal(Engine engine, Sequence sequence, PropertyObject rootPropertyObject, bool readOnly)
		{
			bool ret = false;
			int stepIndex = sequence.GetNumSteps(StepGroups.StepGroup_Main);
			try
			{
				Step step = engine.NewStep("G Flexible VI Adapter", "Action");
				// Seeds the temporary step's module data with a clone of the root's VIModule, so
				// the dialog opens on the current settings.
				step.AsPropertyObject().SetPropertyObject("TS.Sdata", 0, rootPropertyObject.Clone("VIModule", 671088640));
				sequence.InsertStep(step, stepIndex, StepGroups.StepGroup_Main);

				SpecifyModuleFlags specifyModuleFlags = SpecifyModuleFlags.eEditOrCreateMode;
				if (readOnly) 
					specifyModuleFlags |= SpecifyModuleFlags.eReadOnly;
			    
				// Keeps the engine modal for the duration of the module dialog.
				using ( new MakeModal(engine))
				{
					// On acceptance, the sequence file's change count is raised and the edited
					// module data is cloned back into the root's VIModule.
					if(step.SpecifyModule((int)specifyModuleFlags))
					{
						sequence.SequenceFile.IncChangeCount();
						rootPropertyObject.SetPropertyObject("VIModule", 0, step.AsPropertyObject().Clone("TS.Sdata", 671088640));
						ret = true;
					}
				}
			}
			finally
			{
				// Deletes the temporary step only if the count moved, so a failure in NewStep or
				// InsertStep before insertion removes nothing, while an exception after insertion
				// still removes it.
				if (stepIndex != sequence.GetNumSteps(StepGroups.StepGroup_Main))
					sequence.DeleteStep(stepIndex, StepGroups.StepGroup_Main);
			}
			return ret;

		}

		/// <summary>
		/// Used by the specify button when editing is allowed. Before Invoke, a clone of the whole
		/// step is taken as undo state; undo replaces the step with that clone, and redo reuses the
		/// same stored state.
		/// </summary>
		internal class SpecifyModuleMethodSpecifier : IModifyingMethodSpecifier, IModifyingMethodSpecifier<PropertyObject>
		{
			#region IModifyingMethodSpecifier<PropertyObject> Members

			public object GetStateForUndo(PropertyObject rootPropertyObject, object[] arguments)
			{
				return PropertySpecifierBase.ClonePropertyObject(rootPropertyObject);
			}

			public void RestoreStateForUndo(PropertyObject rootPropertyObject, object stateObject)
			{
				PropertySpecifierBase.ReplacePropertyObject(rootPropertyObject, stateObject as PropertyObject);
			}

			public bool UseUndoStateForRedo()
			{
				return true;
			}

			#endregion

			#region IModifyingMethodSpecifier Members

			/// <summary>
			/// Expects the root to be a Step, arguments[0] to be a SequenceContext, and
			/// arguments[1] through [4] to be the default host string, by-expression flag, port and
			/// timeout, in the order mSpecifyVIButton_Click passes them; a wrong type makes the
			/// cast throw. The remote properties are updated even when the dialog was cancelled.
			/// </summary>
			public bool Invoke(int index, PropertyObject rootPropertyObject, ref object invokeData, object[] arguments)
			{
				Step step = rootPropertyObject as Step;
				SequenceContext context = arguments[0] as SequenceContext;
				bool result = NI_LV_RunVIAsynchronouslySettingsPanel.SpecifyVI_Internal(context.Engine, step.Sequence, rootPropertyObject, false);				
				UpdateRemoteProperties(rootPropertyObject, (string)arguments[1], (bool)arguments[2], (int)arguments[3], (int)arguments[4]);
				return result;				
			}

			/// <summary>
			/// An empty remote host in the module means a local call, so the four step fields get
			/// the control defaults, with the integers widened to double for SetValNumber.
			/// Otherwise the value must split on '|' into exactly three parts (host, port,
			/// timeout), e.g. hostA|100|30; any other part count leaves the fields untouched.
			/// </summary>
			private static void UpdateRemoteProperties(PropertyObject step, string defaultHostName, bool defaultByExpr, int defaultPort, int defaultTimeout)
			{
				string remoteHost = step.GetValString("VIModule.ViCall.RemoteHost", 0);
				if ( remoteHost.Length == 0 )
				{
					// Not a remote call, fill with default values
					step.SetValString("RemoteHost", 0, defaultHostName );
					step.SetValBoolean("RemoteHostByExpr", 0, defaultByExpr );
					step.SetValNumber("PortNumber", 0, (double)defaultPort );
					step.SetValNumber("Timeout", 0, (double)defaultTimeout );			
					return;
				}

				string [] items = remoteHost.Split('|');
				if ( items.Length != 3 )
					return;

				// A COMException from any of these calls skips the remaining assignments, so
				// fields already set keep their new values and the rest keep their previous ones.
				try
				{
					// This is a remote call.  Get the property values
					step.SetValString("RemoteHost", 0, items[0]);
					bool hostByExpr = step.GetValBoolean("VIModule.ViCall.RemoteHostByExpr", 0);
					step.SetValBoolean("RemoteHostByExpr", 0, hostByExpr);
					// Port and timeout are passed as the raw text parts with option 64 instead of
					// as numbers.
					step.SetValString("PortNumber", 64, items[1]);
					step.SetValString("Timeout", 64, items[2]);
				}
				catch ( System.Runtime.InteropServices.COMException )
				{
					// Some expression values would not parse, just use existing UI values
				}
			}

			#endregion
		}

		/// <summary>
		/// Does nothing unless exactly one step is selected. A read-only file goes through the
		/// non-modifying invoker; otherwise the four remote defaults are read from the controls'
		/// specifiers for that step, which must yield string, bool, int and int, and are passed to
		/// the undoable invoker. The final refresh reloads every control so the VI box and remote
		/// fields reflect the edit.
		/// </summary>
		private void mSpecifyVIButton_Click(object sender, EventArgs e)
		{
			if (this.SelectedSteps.Count != 1)
				return;

			if (this.SelectedSteps.EditManager.ReadOnly)
			{
				var methodSpecifier = new ViewModuleMethodSpecifier();
				var specifyModuleMethodInvoker = this.SelectedSteps.GetNonModifyingMethodInvoker(methodSpecifier);
				specifyModuleMethodInvoker.Invoke(this.SelectedSteps.EditManager.EditContext);

			}
			else
			{
				var methodSpecifier = new SpecifyModuleMethodSpecifier();
				var specifyModuleMethodInvoker = this.SelectedSteps.GetModifyingMethodInvoker(methodSpecifier);
				var defaultHostName = (string)mHostNameExprEdit.PropertySpecifier.GetDefaultValue(this.SelectedSteps[0]);
				var defaultByExpr = (bool)mHostByExprCheckBox.PropertySpecifier.GetDefaultValue(this.SelectedSteps[0]);
				var defaultPort = (int)mPortNumberEdit.PropertySpecifier.GetDefaultValue(this.SelectedSteps[0]);
				var defaultTimeout = (int)mTimeoutEdit.PropertySpecifier.GetDefaultValue(this.SelectedSteps[0]);
				specifyModuleMethodInvoker.Invoke(mVIPathTextBox, this.SelectedSteps.EditManager.EditContext, defaultHostName, defaultByExpr, defaultPort, defaultTimeout);
			}
			this.RefreshContents(RefreshReasons.UsedDiffContextOrGotoLocCommand);
		}
	}
}

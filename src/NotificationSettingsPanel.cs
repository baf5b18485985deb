/*
 * Edits a notification step through six radio buttons and six operation sub-panels, all keyed on
 * the step's numeric "Operation" property. Each radio button is bound to its own
 * NotificationOperationPropertySpecifier: the button reads as checked when the stored number
 * equals its operation, and checking it writes that number back. After a refresh or a radio
 * commit, UpdateVisibleOperationPanel reads the stored value and shows the matching sub-panel. The
 * six notification-name editors share one most-recently-used list of names: a committed value sets
 * a flag, the next Leave moves the name to the front, and opening a drop-down rebuilds every
 * editor's items when the list has changed. ComboBoxPropertySpecifier binds another numeric
 * property to an enum and shows a translated unknown text when the stored number is not a defined
 * member.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using Win32Interop;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NotificationSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		#region Enums

		/// <summary>
		/// Stored in the step as a double in "Operation". Null (-1) is what GetOperation returns
		/// when the property is missing or holds an undefined number, and no sub-panel is shown for
		/// it.
		/// </summary>
		public enum NotificationOptions
		{
			Create = 0,
			Set = 1,
			Clear = 2,
			Pulse = 3,
			Wait = 4,
			GetStatus = 5,
			Null = -1
		}

		public enum PulseNotifyOptions
		{
			FirstWaiter = 0,
			AllWaiters = 1
		}

		#endregion

		#region Private Data Members

		private System.ComponentModel.IContainer components;
		private TSRadioButton mGetstatusRadioButton;
		private TSRadioButton mCreateRadioButton;
		private TSRadioButton mClearRadioButton;
		private TSRadioButton mSetRadioButton;
		private TSRadioButton mPulseRadioButton;
		private TSLabel mOperationLabel;
		/// <summary>
		/// Names ordered newest first at index 0, shared by all six name editors and capped at
		/// MRUListSize entries by the Leave handler.
		/// </summary>
		private List<string> mNotificationNameList;
		/// <summary>
		/// Set by a committed value on any name editor and cleared by the next Leave, so only a
		/// Leave that follows a commit records a name.
		/// </summary>
		private bool mCommittedNotificationName;

		private TSGroupBox tsGroupBox1;

		private TSRadioButton mWaitRadioButton;

		private NotificationCreateUserControl mCreatePanel;
		private NotificationSetUserControl mSetPanel;
		private NotificationClearUserControl mClearPanel;
		private NotificationPulseUserControl mPulsePanel;
		private NotificationWaitUserControl mWaitPanel;
		private NotificationGetStatusUserControl mGetStatusPanel;
		/// <summary>
		/// False means the editors' drop-down items no longer match mNotificationNameList and are
		/// rebuilt on the next drop-down.
		/// </summary>
		private bool mIsComboBoxItemsValid;

		#endregion

		#region Constructor

		public NotificationSettingsPanel()
		{
			InitializeComponent();
		}

		#endregion

		#region Protected Member Functions

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mClearRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mSetRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mPulseRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mWaitRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
			this.mWaitPanel = new NationalInstruments.TestStand.StepTypeControls.NotificationWaitUserControl();
			this.mPulsePanel = new NationalInstruments.TestStand.StepTypeControls.NotificationPulseUserControl();
			this.mGetStatusPanel = new NationalInstruments.TestStand.StepTypeControls.NotificationGetStatusUserControl();
			this.mClearPanel = new NationalInstruments.TestStand.StepTypeControls.NotificationClearUserControl();
			this.mSetPanel = new NationalInstruments.TestStand.StepTypeControls.NotificationSetUserControl();
			this.mCreatePanel = new NationalInstruments.TestStand.StepTypeControls.NotificationCreateUserControl();
			this.SuspendLayout();
			// 
			// mGetstatusRadioButton
			// 
			this.mGetstatusRadioButton.AutoSize = true;
			this.mGetstatusRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mGetstatusRadioButton.HighlightNonDefaultValues = false;
			this.mGetstatusRadioButton.Location = new System.Drawing.Point(15, 208);
			this.mGetstatusRadioButton.Name = "mGetstatusRadioButton";
			this.mGetstatusRadioButton.Size = new System.Drawing.Size(96, 17);
			this.mGetstatusRadioButton.TabIndex = 6;
			this.mGetstatusRadioButton.Text = "GET_STATUS";
			this.mGetstatusRadioButton.UseVisualStyleBackColor = true;
			this.mGetstatusRadioButton.CommittedValue += new System.EventHandler(this.mGetstatusRadioButton_CommittedValue);
			// 
			// mCreateRadioButton
			// 
			this.mCreateRadioButton.AutoSize = true;
			this.mCreateRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mCreateRadioButton.HighlightNonDefaultValues = false;
			this.mCreateRadioButton.Location = new System.Drawing.Point(15, 48);
			this.mCreateRadioButton.Name = "mCreateRadioButton";
			this.mCreateRadioButton.Size = new System.Drawing.Size(68, 17);
			this.mCreateRadioButton.TabIndex = 1;
			this.mCreateRadioButton.Text = "CREATE";
			this.mCreateRadioButton.UseVisualStyleBackColor = true;
			this.mCreateRadioButton.CommittedValue += new System.EventHandler(this.mCreateRadioButton_CommittedValue);
			// 
			// mClearRadioButton
			// 
			this.mClearRadioButton.AutoSize = true;
			this.mClearRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mClearRadioButton.HighlightNonDefaultValues = false;
			this.mClearRadioButton.Location = new System.Drawing.Point(15, 112);
			this.mClearRadioButton.Name = "mClearRadioButton";
			this.mClearRadioButton.Size = new System.Drawing.Size(60, 17);
			this.mClearRadioButton.TabIndex = 3;
			this.mClearRadioButton.Text = "CLEAR";
			this.mClearRadioButton.UseVisualStyleBackColor = true;
			this.mClearRadioButton.CommittedValue += new System.EventHandler(this.mClearRadioButton_CommittedValue);
			// 
			// mSetRadioButton
			// 
			this.mSetRadioButton.AutoSize = true;
			this.mSetRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mSetRadioButton.HighlightNonDefaultValues = false;
			this.mSetRadioButton.Location = new System.Drawing.Point(15, 80);
			this.mSetRadioButton.Name = "mSetRadioButton";
			this.mSetRadioButton.Size = new System.Drawing.Size(46, 17);
			this.mSetRadioButton.TabIndex = 2;
			this.mSetRadioButton.Text = "SET";
			this.mSetRadioButton.UseVisualStyleBackColor = true;
			this.mSetRadioButton.CommittedValue += new System.EventHandler(this.mSetRadioButton_CommittedValue);
			// 
			// mOperationLabel
			// 
			this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
			this.mOperationLabel.Name = "mOperationLabel";
			this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
			this.mOperationLabel.TabIndex = 0;
			this.mOperationLabel.Text = "OPERATION";
			// 
			// tsGroupBox1
			// 
			this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
			this.tsGroupBox1.Name = "tsGroupBox1";
			this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
			this.tsGroupBox1.TabIndex = 12;
			this.tsGroupBox1.TabStop = false;
			// 
			// mPulseRadioButton
			// 
			this.mPulseRadioButton.AutoSize = true;
			this.mPulseRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mPulseRadioButton.HighlightNonDefaultValues = false;
			this.mPulseRadioButton.Location = new System.Drawing.Point(15, 144);
			this.mPulseRadioButton.Name = "mPulseRadioButton";
			this.mPulseRadioButton.Size = new System.Drawing.Size(60, 17);
			this.mPulseRadioButton.TabIndex = 4;
			this.mPulseRadioButton.Text = "PULSE";
			this.mPulseRadioButton.UseVisualStyleBackColor = true;
			this.mPulseRadioButton.CommittedValue += new System.EventHandler(this.mPulseRadioButton_CommittedValue);
			// 
			// mWaitRadioButton
			// 
			this.mWaitRadioButton.AutoSize = true;
			this.mWaitRadioButton.CommandDescription = "SELECT_OPERATION";
			this.mWaitRadioButton.HighlightNonDefaultValues = false;
			this.mWaitRadioButton.Location = new System.Drawing.Point(15, 176);
			this.mWaitRadioButton.Name = "mWaitRadioButton";
			this.mWaitRadioButton.Size = new System.Drawing.Size(53, 17);
			this.mWaitRadioButton.TabIndex = 5;
			this.mWaitRadioButton.Text = "WAIT";
			this.mWaitRadioButton.UseVisualStyleBackColor = true;
			this.mWaitRadioButton.CommittedValue += new System.EventHandler(this.mWaitRadioButton_CommittedValue);
			// 
			// mWaitPanel
			// 
			this.mWaitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mWaitPanel.AutoScroll = true;
			this.mWaitPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
			this.mWaitPanel.Location = new System.Drawing.Point(145, 0);
			this.mWaitPanel.Name = "mWaitPanel";
			this.mWaitPanel.Size = new System.Drawing.Size(607, 230);
			this.mWaitPanel.TabIndex = 18;
			// 
			// mPulsePanel
			// 
			this.mPulsePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mPulsePanel.AutoScroll = true;
			this.mPulsePanel.Location = new System.Drawing.Point(145, 0);
			this.mPulsePanel.Name = "mPulsePanel";
			this.mPulsePanel.Size = new System.Drawing.Size(607, 230);
			this.mPulsePanel.TabIndex = 17;
			// 
			// mGetStatusPanel
			// 
			this.mGetStatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mGetStatusPanel.AutoScroll = true;
			this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
			this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
			this.mGetStatusPanel.Name = "mGetStatusPanel";
			this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
			this.mGetStatusPanel.TabIndex = 19;
			// 
			// mClearPanel
			// 
			this.mClearPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mClearPanel.AutoScroll = true;
			this.mClearPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
			this.mClearPanel.Location = new System.Drawing.Point(145, 0);
			this.mClearPanel.Name = "mClearPanel";
			this.mClearPanel.Size = new System.Drawing.Size(607, 230);
			this.mClearPanel.TabIndex = 16;
			// 
			// mSetPanel
			// 
			this.mSetPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mSetPanel.AutoScroll = true;
			this.mSetPanel.Location = new System.Drawing.Point(145, 0);
			this.mSetPanel.Name = "mSetPanel";
			this.mSetPanel.Size = new System.Drawing.Size(607, 230);
			this.mSetPanel.TabIndex = 15;
			// 
			// mCreatePanel
			// 
			this.mCreatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mCreatePanel.AutoScroll = true;
			this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
			this.mCreatePanel.Name = "mCreatePanel";
			this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
			this.mCreatePanel.TabIndex = 14;
			// 
			// NotificationSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.mPulseRadioButton);
			this.Controls.Add(this.tsGroupBox1);
			this.Controls.Add(this.mWaitRadioButton);
			this.Controls.Add(this.mGetstatusRadioButton);
			this.Controls.Add(this.mCreateRadioButton);
			this.Controls.Add(this.mClearRadioButton);
			this.Controls.Add(this.mSetRadioButton);
			this.Controls.Add(this.mOperationLabel);
			this.Controls.Add(this.mWaitPanel);
			this.Controls.Add(this.mPulsePanel);
			this.Controls.Add(this.mGetStatusPanel);
			this.Controls.Add(this.mClearPanel);
			this.Controls.Add(this.mSetPanel);
			this.Controls.Add(this.mCreatePanel);
			this.Name = "NotificationSettingsPanel";
			this.ResourceStringCategory = "NOTIFICATION_STEP_TYPE";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void Initialize()
		{
			base.Initialize();

			// The sync steps library is loaded before the sub-panels initialize.
			MiscUtil.gSyncStepsLibraryLoader.LoadIfNecessary(Engine);

			mCreatePanel.Initialize(this);
			mSetPanel.Initialize(this);
			mClearPanel.Initialize(this);
			mPulsePanel.Initialize(this);
			mWaitPanel.Initialize(this);
			mGetStatusPanel.Initialize(this);

			// Each button gets its own specifier with a fixed operation, so its checked state is
			// computed from the stored number rather than kept in the control.
			mCreateRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.Create);
			mSetRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.Set);
			mClearRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.Clear);
			mGetstatusRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.GetStatus);
			mPulseRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.Pulse);
			mWaitRadioButton.PropertySpecifier = new
							NotificationOperationPropertySpecifier(NotificationOptions.Wait);

			// The same handlers go on all six name editors, so the name list and its drop-down
			// items are shared across operations.
			mClearPanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;
			mCreatePanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;
			mSetPanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;
			mWaitPanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;
			mPulsePanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;
			mGetStatusPanel.NotificationNameExprEdit.Leave += this.mNotificationNameExprEdit_Leave;

			mGetStatusPanel.NotificationNameExprEdit.DropDown +=   this.mNotificationNameExprEdit_DropDown;	
			mCreatePanel.NotificationNameExprEdit.DropDown    +=   this.mNotificationNameExprEdit_DropDown;	
			mSetPanel.NotificationNameExprEdit.DropDown       +=   this.mNotificationNameExprEdit_DropDown;	
			mClearPanel.NotificationNameExprEdit.DropDown     +=   this.mNotificationNameExprEdit_DropDown;	
			mWaitPanel.NotificationNameExprEdit.DropDown      +=   this.mNotificationNameExprEdit_DropDown;	
			mPulsePanel.NotificationNameExprEdit.DropDown     +=   this.mNotificationNameExprEdit_DropDown;	
			
			mCreatePanel.NotificationNameExprEdit.CommittedValue +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			mSetPanel.NotificationNameExprEdit.CommittedValue    +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			mClearPanel.NotificationNameExprEdit.CommittedValue  +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			mWaitPanel.NotificationNameExprEdit.CommittedValue   +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			mPulsePanel.NotificationNameExprEdit.CommittedValue  +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			mGetStatusPanel.NotificationNameExprEdit.CommittedValue +=   new System.EventHandler(this.NotificationNameExprEdit_CommittedValue);	
			// The argument is only an initial capacity; the size limit is enforced in
			// mNotificationNameExprEdit_Leave.
			mNotificationNameList = new List<string>(MRUListSize);

			mIsComboBoxItemsValid = false;
			mCommittedNotificationName = false;
		}

		/// <summary>
		/// Every sub-panel is refreshed, hidden ones included, then the radio buttons re-read their
		/// specifiers, and visibility is chosen last from the current Operation value.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			PropertyObject settingsObject = SelectedSteps.EditManager.EditContext as PropertyObject;

			mCreatePanel.RefreshContents(settingsObject);
			mSetPanel.RefreshContents(settingsObject);
			mPulsePanel.RefreshContents(settingsObject);
			mClearPanel.RefreshContents(settingsObject);
			mWaitPanel.RefreshContents(settingsObject);
			mGetStatusPanel.RefreshContents(settingsObject);

			mCreateRadioButton.RefreshControlValue();
			mGetstatusRadioButton.RefreshControlValue();
			mSetRadioButton.RefreshControlValue();
			mClearRadioButton.RefreshControlValue();
			mPulseRadioButton.RefreshControlValue();
			mWaitRadioButton.RefreshControlValue();

			UpdateVisibleOperationPanel();
		}

		protected override void RegisterForGotoLocation()
		{
			// Among the radio buttons, only the Create button is registered.
			RegisterControlForGotoLocation(mCreateRadioButton);

			mCreatePanel.RegisterControlForGotoLocation();
			mSetPanel.RegisterControlForGotoLocation();
			mPulsePanel.RegisterControlForGotoLocation();
			mClearPanel.RegisterControlForGotoLocation();
			mWaitPanel.RegisterControlForGotoLocation();
			mGetStatusPanel.RegisterControlForGotoLocation();
		}

		#endregion

		/// <summary>
		/// All six panels are hidden first, so at most one is visible; for Null no panel is shown.
		/// </summary>
		private void UpdateVisibleOperationPanel()
		{
			NotificationOptions operation = GetOperation();

			mSetPanel.Visible      = false;
			mCreatePanel.Visible   = false;
			mPulsePanel.Visible    = false;
			mClearPanel.Visible    = false;
			mWaitPanel.Visible     = false;
			mGetStatusPanel.Visible = false;

			switch (operation)
			{
				case NotificationOptions.Create:
					mCreatePanel.Visible = true;
					break;

				case NotificationOptions.Set:
					mSetPanel.Visible = true;
					break;

				case NotificationOptions.Clear:
					mClearPanel.Visible = true;
					break;

				case NotificationOptions.Pulse:
					mPulsePanel.Visible = true;
					break;

				case NotificationOptions.Wait:
					mWaitPanel.Visible = true;
					break;

				case NotificationOptions.GetStatus:
					mGetStatusPanel.Visible = true;
					break;
			}
		}

		/// <summary>
		/// The property holds a double that is truncated to int: 4.0 gives Wait, 7.0 is not a
		/// member and gives Null, and a null value also gives Null.
		/// </summary>
		private NotificationOptions GetOperation()
		{
			object val = SelectedSteps.GetPropertyAccessor("Operation").Value;
			NotificationOptions operation = NotificationOptions.Null;
			if (val != null)
			{
				int num = (int)(double)val;
				if (System.Enum.IsDefined(operation.GetType(), num))
				{
					operation = (NotificationOptions)num;
				}
			}

			return operation;
		}

		/// <summary>
		/// Binds one radio button to the shared "Operation" property as a boolean that is true only
		/// for this specifier's operation.
		/// </summary>
		private class NotificationOperationPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
		{
			private NotificationOptions mOperation;

			public NotificationOperationPropertySpecifier(NotificationOptions operation)
				: base("Operation")
			{
				mOperation = operation;
			}

			/// <summary>
			/// With 2.0 stored, only the Clear button's specifier returns true.
			/// </summary>
			public object GetValue(object stepObject)
			{
				PropertyObject pObject = stepObject as PropertyObject;
				NotificationOptions curr = (NotificationOptions)(int)pObject.GetValNumber("Operation", 0);

				return (curr == mOperation);
			}

			/// <summary>
			/// A false value changes nothing. On true, the operation number is written, then Wait
			/// inserts Result.TimeoutOccurred as false if it is missing, while the other five
			/// delete it if it exists. The additional-results hints are then updated for the step.
			/// </summary>
			public void SetValue(object stepObject, object newValue)
			{
				bool val = (bool)newValue;
				if (val)
				{
					PropertyObject pObject = stepObject as PropertyObject;
					pObject.SetValNumber("Operation", 0, (double)(int)mOperation);

					if (mOperation == NotificationOptions.Wait)
					{
						pObject.SetValBoolean("Result.TimeoutOccurred", PropertyOptions.PropOption_InsertIfMissing, false);
					}
					else if (mOperation == NotificationOptions.Create ||
						mOperation == NotificationOptions.GetStatus ||
						mOperation == NotificationOptions.Pulse ||
						mOperation == NotificationOptions.Clear ||
						mOperation == NotificationOptions.Set)
					{
						pObject.DeleteSubProperty("Result.TimeoutOccurred", PropertyOptions.PropOption_DeleteIfExists);
					}
					WindowsFunction.SetNotificationAdditionalResultsHintsForOperation(pObject as Step);
				}
			}

			/// <summary>
			/// True because SetValue can add or delete the Result.TimeoutOccurred subproperty, not
			/// just change a number.
			/// </summary>
			public override bool ChangesStructure
			{
				get { return true; }
			}

			/// <summary>
			/// The undo state is a clone of the whole step object, so undo restores both the
			/// Operation number and any added or removed Result.TimeoutOccurred.
			/// </summary>
			public object GetStateForUndo(object stepObject)
			{
				return ClonePropertyObject(stepObject as PropertyObject);
			}

			public void RestoreStateForUndo(object stepObject, object stateObject)
			{
				ReplacePropertyObject(stepObject as PropertyObject, stateObject as PropertyObject);
			}

			public object GetDefaultValue(object stepObject)
			{
				return null;	// We will never want to restore the default for this property
			}

			public bool IsEditable(object stepObject)
			{
				return IsPropertyEditable(stepObject);
			}
		}

		/// <summary>
		/// Maps a numeric property at the lookup path to values of mEnumType; GetDefaultValue
		/// returns mDefaultVal.
		/// </summary>
		public class ComboBoxPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
		{
			private string mLookup;
			private ITranslator mTranslator;
			private System.Type mEnumType;
			private double mDefaultVal;



			public ComboBoxPropertySpecifier(string lookup, ITranslator translator, System.Type enumType, double defaultVal)
				: base(lookup)
			{
				mLookup = lookup;
				mTranslator = translator;
				mEnumType = enumType;
				mDefaultVal = defaultVal;
			}		
	
			/// <summary>
			/// The check truncates to int but returns the stored double: if the enum defines 1,
			/// then 1.0 and 1.5 both come back unchanged, while 9.0 (undefined) gives the
			/// translated "UNKNOWN_VALUE" string.
			/// </summary>
			public object GetValue(object stepObject)
			{
				PropertyObject pObject = stepObject as PropertyObject;
				double storedValue = pObject.GetValNumber(mLookup, 0);

				if (System.Enum.IsDefined(mEnumType, (int)storedValue))
				{
					return storedValue;
				}
				else
				{
					return mTranslator.Translate("UNKNOWN_VALUE");
				}
			}

			/// <summary>
			/// newValue must be a boxed double. A number whose truncation is not an enum member is
			/// ignored and the property keeps its old value.
			/// </summary>
			public void SetValue(object stepObject, object newValue)
			{
				PropertyObject pObject = stepObject as PropertyObject;
				if (System.Enum.IsDefined(mEnumType, (int)(double)newValue))
				{
					pObject.SetValNumber(mLookup, 0, (double)newValue);
				}
			}

			/// <summary>
			/// Undo state is the stored number, so a value outside the enum is restored as it
			/// was.
			/// </summary>
			public object GetStateForUndo(object stepObject)
			{
				return (stepObject as PropertyObject).GetValNumber(mLookup, 0);
			}

			/// <summary>
			/// stateObject is the boxed double captured by GetStateForUndo.
			/// </summary>
			public void RestoreStateForUndo(object stepObject, object stateObject)
			{
				(stepObject as PropertyObject).SetValNumber(mLookup, 0, (double)stateObject);
			}

			public object GetDefaultValue(object stepObject)
			{
				return mDefaultVal;
			}

			public bool IsEditable(object stepObject)
			{
				return IsPropertyEditable(stepObject);
			}
		}

		#region Interface IHelpSupport

		public string HelpFilePath
		{
			get { return String.Empty; }
		}

		public int HelpID
		{
			get { return 9807; }
		}

		#endregion

		/// <summary>
		/// Visibility is updated first, then only the newly chosen sub-panel is refreshed; the
		/// others keep their contents until the next RefreshContents.
		/// </summary>
		private void mCreateRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mCreatePanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		private void mSetRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mSetPanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		private void mClearRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mClearPanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		private void mPulseRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mPulsePanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		private void mWaitRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mWaitPanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		private void mGetstatusRadioButton_CommittedValue(object sender, EventArgs e)
		{
			UpdateVisibleOperationPanel();

			mGetStatusPanel.RefreshContents(SelectedSteps.EditManager.EditContext as PropertyObject);
		}

		/// <summary>
		/// Worked example with a cap of 3 and list [A,B,C]. Leaving with "B" removes B, giving
		/// [A,C]; the count is now below the cap, so B is inserted to give [B,A,C]. Leaving with
		/// "D" finds the list full, drops C, and inserts D to give [D,A,B]. Empty text is never
		/// inserted and does not invalidate the drop-down items.
		/// </summary>
		private void mNotificationNameExprEdit_Leave(object sender, EventArgs e)
		{
			if (mCommittedNotificationName)
			{
				TSExprTextBox txtNotificationName = (TSExprTextBox)sender;

				if (mNotificationNameList.Contains(txtNotificationName.Text))
				{
					mNotificationNameList.Remove(txtNotificationName.Text);
				}

				if (mNotificationNameList.Count == MRUListSize)
				{
					mNotificationNameList.RemoveAt(mNotificationNameList.Count - 1);
				}

				if (txtNotificationName.Text != "")
				{
					mNotificationNameList.Insert(0, txtNotificationName.Text);
					mIsComboBoxItemsValid = false;
				}

				mCommittedNotificationName = false;
			}
		}

		/// <summary>
		/// One rebuild refills the items of all six editors, so after a single drop-down the others
		/// need no rebuild until the list changes again. Items follow list order, newest first.
		/// </summary>
		private void mNotificationNameExprEdit_DropDown(object sender, EventArgs e)
		{
			if (!mIsComboBoxItemsValid)
			{
				mCreatePanel.NotificationNameExprEdit.ComboBoxItems.Clear();
				mSetPanel.NotificationNameExprEdit.ComboBoxItems.Clear();
				mClearPanel.NotificationNameExprEdit.ComboBoxItems.Clear();
				mPulsePanel.NotificationNameExprEdit.ComboBoxItems.Clear();
				mWaitPanel.NotificationNameExprEdit.ComboBoxItems.Clear();
				mGetStatusPanel.NotificationNameExprEdit.ComboBoxItems.Clear();


				for (int i = 0; i < mNotificationNameList.Count; i++)
				{
					mCreatePanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
					mSetPanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
					mClearPanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
					mPulsePanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
					mWaitPanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
					mGetStatusPanel.NotificationNameExprEdit.ComboBoxItems.Insert(i, mNotificationNameList[i], "", null);
				}
				mIsComboBoxItemsValid = true;
			}
		}

		/// <summary>
		/// Only sets the flag; the name is recorded on the following Leave, using the editor's text
		/// at that point.
		/// </summary>
		private void NotificationNameExprEdit_CommittedValue(object sender, EventArgs e)
		{
			mCommittedNotificationName = true;
		}

	}
}

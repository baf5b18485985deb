/*
 * Provides the settings tab for a label step: a multiline box edits the step's Description value,
 * and three check boxes turn the step's name, icon and status display on or off. Each check box is
 * bound to a property specifier that turns its boolean into direct edits of the step. Hiding the
 * name or status also sets or clears a flag bit. Initialize binds controls to specifiers,
 * RefreshContents reloads them, and undo goes through each specifier's
 * GetStateForUndo/RestoreStateForUndo pair.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class LabelSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabel1;
		private TSTextBox mLabelDescTextBox;
		/// <summary>
		/// Holds mLabelDescTextBox as its ChildControl with the same location, size and anchoring;
		/// the panel adds only this container to Controls, so the text box appears through it.
		/// </summary>
		private TSTextBoxContainer mLabelDescTextBoxContainer;
		private TSLabel tsLabel2;
		private TSCheckBox mHideIconCheckBox;
		private TSCheckBox mHideNameCheckBox;
		private TSCheckBox mHideStatusCheckBox;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LabelSettingsPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mLabelDescTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mLabelDescTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mHideIconCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mHideNameCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mHideStatusCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(158, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "LABEL_DESCRIPTION_LABEL";
			// 
			// mLabelDescTextBox
			// 
			this.mLabelDescTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mLabelDescTextBox.CommandDescription = "EDIT_LABEL_DESCRIPTION";
			this.mLabelDescTextBox.DisplayString = "";
			this.mLabelDescTextBox.Location = new System.Drawing.Point(8, 28);
			this.mLabelDescTextBox.MaxLength = 0;
			this.mLabelDescTextBox.Multiline = true;
			this.mLabelDescTextBox.Name = "mLabelDescTextBox";
			this.mLabelDescTextBox.Size = new System.Drawing.Size(733, 100);
			this.mLabelDescTextBox.TabIndex = 1;
			// 
			// mLabelDescTextBoxContainer
			// 
			this.mLabelDescTextBoxContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mLabelDescTextBoxContainer.Location = new System.Drawing.Point(8, 28);
			this.mLabelDescTextBoxContainer.Name = "mLabelDescTextBoxContainer";
			this.mLabelDescTextBoxContainer.Size = new System.Drawing.Size(733, 100);
			this.mLabelDescTextBoxContainer.TabIndex = 1;
			this.mLabelDescTextBoxContainer.ChildControl = this.mLabelDescTextBox;
			// 
			// tsLabel2
			// 
			this.tsLabel2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.tsLabel2.Location = new System.Drawing.Point(8, 140);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Size = new System.Drawing.Size(204, 13);
			this.tsLabel2.TabIndex = 2;
			this.tsLabel2.Text = "LABEL_WHITESPACE_INSTRUCTIONS";
			// 
			// mHideIconCheckBox
			// 
			this.mHideIconCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.mHideIconCheckBox.CommandDescription = "CHANGE_HIDE_ICON";
			this.mHideIconCheckBox.Location = new System.Drawing.Point(8, 160);
			this.mHideIconCheckBox.Name = "mHideIconCheckBox";
			this.mHideIconCheckBox.Size = new System.Drawing.Size(123, 17);
			this.mHideIconCheckBox.TabIndex = 3;
			this.mHideIconCheckBox.Text = "LABEL_HIDE_ICON";
			this.mHideIconCheckBox.UseVisualStyleBackColor = true;
			// 
			// mHideNameCheckBox
			// 
			this.mHideNameCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.mHideNameCheckBox.CommandDescription = "CHANGE_HIDE_NAME";
			this.mHideNameCheckBox.Location = new System.Drawing.Point(8, 202);
			this.mHideNameCheckBox.Name = "mHideNameCheckBox";
			this.mHideNameCheckBox.Size = new System.Drawing.Size(128, 17);
			this.mHideNameCheckBox.TabIndex = 5;
			this.mHideNameCheckBox.Text = "LABEL_HIDE_NAME";
			this.mHideNameCheckBox.UseVisualStyleBackColor = true;
			// 
			// mHideStatusCheckBox
			// 
			this.mHideStatusCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.mHideStatusCheckBox.CommandDescription = "CHANGE_HIDE_STATUS";
			this.mHideStatusCheckBox.Location = new System.Drawing.Point(8, 181);
			this.mHideStatusCheckBox.Name = "mHideStatusCheckBox";
			this.mHideStatusCheckBox.Size = new System.Drawing.Size(140, 17);
			this.mHideStatusCheckBox.TabIndex = 4;
			this.mHideStatusCheckBox.Text = "LABEL_HIDE_STATUS";
			this.mHideStatusCheckBox.UseVisualStyleBackColor = true;
			// 
			// LabelSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(276, 152);
			this.Controls.Add(this.mHideStatusCheckBox);
			this.Controls.Add(this.mHideNameCheckBox);
			this.Controls.Add(this.mHideIconCheckBox);
			this.Controls.Add(this.tsLabel2);
			this.Controls.Add(this.mLabelDescTextBoxContainer);
			this.Controls.Add(this.tsLabel1);
			this.Name = "LabelSettingsPanel";
			this.ResourceStringCategory = "LABEL_STEP_TYPE";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Binding happens after base initialization; the hide-name specifier takes the panel's
		/// Engine so it can look up a default step name when the name is unhidden.
		/// </summary>
		protected override void Initialize ()
		{
			base.Initialize();

			// Set up the label description text box.
			mLabelDescTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("Description", PropertyObjectElements.PropObjElement_Value, false);

			mHideNameCheckBox.PropertySpecifier = new HideNamePropertySpecifier(Engine);
			mHideIconCheckBox.PropertySpecifier = new HideIconPropertySpecifier();
			mHideStatusCheckBox.PropertySpecifier = new HideStatusPropertySpecifier();
		} 

		/// <summary>
		/// The refresh reason is ignored: every call reloads all four controls from the current
		/// step.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason) 
		{
			mLabelDescTextBox.RefreshControlValue();
			mHideNameCheckBox.RefreshControlValue();
			mHideIconCheckBox.RefreshControlValue();
			mHideStatusCheckBox.RefreshControlValue();
		}
		
		/// <summary>
		/// This method should register any controls that should respond to changes when
		/// settings properties are goto'd on a property-by-property basis.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Only the description box is registered; the three check boxes are not.
			RegisterControlForGotoLocation(mLabelDescTextBox);
		}

		#region IHelpSupport Members
		public string	HelpFilePath
		{
			get {return (String.Empty);}
		}
		
		public int HelpID
		{
			get {return (9194);}
		}
		#endregion
	}




	class HideNamePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// Both values are kept because unhiding replaces the name with a default string, so the
		/// name alone would otherwise be lost.
		/// </summary>
		private class UndoState
		{
			public UndoState (object _hideName, string _stepName)
			{
				hideName = _hideName;
				stepName = _stepName;
			}

			public object hideName;
			public string stepName;
		}

		/// <summary>
		/// Set in the step's own flags while the name is hidden and cleared when it is shown.
		/// </summary>
		private const int STEP_NAME_COLLAPSED_FLAG = 0x4000000;

		private Engine mEngine;

		public HideNamePropertySpecifier(Engine engine) 
			: base("", new string[0])
		{
			mEngine = engine;
		}

		#region IPropertySpecifier Members
		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
			// Hidden means exactly an empty Name, so a name cleared some other way also reads as
			// hidden.
			return (step.Name == String.Empty);
		}

		public void SetValue(object stepObject, object newValue)
		{
			Step step = GetStep(stepObject);

			PropertyObject stepPropObj = step as PropertyObject;

			// Read-modify-write keeps the other flag bits: flags 0x1 become 0x4000001 on hide and
			// 0x1 again on unhide.
			int flags = stepPropObj.GetFlags("", 0);

			bool hideName = (bool) newValue;
			if (hideName)
			{
				step.Name = String.Empty;
				flags |= STEP_NAME_COLLAPSED_FLAG;
			}
			else
			{
				// Unhiding never brings back the earlier name; it sets the localized default label
				// name.
				step.Name = MiscUtil.RString(mEngine, "NI_STEPTYPES", "LABEL_DEF_STEP_NAME");
				flags &= ~STEP_NAME_COLLAPSED_FLAG;
			}
			
			stepPropObj.SetFlags("", 0, flags);
		}

		public object GetStateForUndo(object stepObject)
		{
			return new UndoState(GetValue(stepObject), GetStep(stepObject).Name);
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			UndoState undoState = (UndoState) stateObject;

			// SetValue runs first because it overwrites Name. Example: state (false, "Start")
			// captured before a hide; undo sets the default name, then puts back "Start".
			SetValue(stepObject, undoState.hideName);
			GetStep(stepObject).Name = undoState.stepName;
		}

		public bool IsEditable(object stepObject)
		{
			return (IsPropertyEditable(stepObject));
		}

		/// <summary>
		/// Always defaults to false.
		/// </summary>
		public object GetDefaultValue(object rootPropertyObject)
		{
			return (false);
		}
		#endregion
	}

	class HideIconPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		private const string BLANK_ICON_NAME = "ni_blank.ico";
		private const string LABEL_ICON_NAME = "label.ico";

		public HideIconPropertySpecifier() 
			: base("", new string[0]) {}

		#region IPropertySpecifier Members
		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
			// Case-insensitive match; any icon other than the blank one, even a non-label icon,
			// counts as shown.
			return MiscUtil.StringEqualsIgnoreCase(step.IconName, BLANK_ICON_NAME);
		}

		public void SetValue(object stepObject, object newValue)
		{
			Step step = GetStep(stepObject);

			// Unhiding always sets label.ico. Undo stores only the boolean, so undoing a hide also
			// yields label.ico, not any earlier custom icon.
			bool hideIcon = (bool) newValue;
			if (hideIcon)
				step.IconName = BLANK_ICON_NAME;
			else
				step.IconName = LABEL_ICON_NAME;
		}

		public object GetStateForUndo(object stepObject)
		{
			return GetValue(stepObject);
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			SetValue(stepObject, stateObject);
		}

		public bool IsEditable(object stepObject)
		{
			return (IsPropertyEditable(stepObject));
		}

		/// <summary>
		/// Always defaults to false.
		/// </summary>
		public object GetDefaultValue(object stepObject)
		{
			return (false);
		}
		#endregion
	}

	class HideStatusPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
	{
		/// <summary>
		/// The expression text is two quote characters, an expression yielding an empty string,
		/// unlike an empty expression.
		/// </summary>
		private const string HIDDEN_STATUS_EXPR = "\"\"";
		private const int STATUS_COLLAPSED_FLAG = 0x1;

		public HideStatusPropertySpecifier() 
			: base("", new string[0]) {}

		#region IPropertySpecifier Members
		public object GetValue(object stepObject)
		{
			Step step = GetStep(stepObject);
			// Exact comparison, so "" with extra spaces reads as not hidden.
			return (step.StatusExpression == HIDDEN_STATUS_EXPR);
		}

		public void SetValue(object stepObject, object newValue)
		{
			Step step = GetStep(stepObject);

			PropertyObject stepPropObj = (PropertyObject) step;

			// These flags live on the TS.StatusExpr subproperty, not on the step as with the
			// hide-name flag.
			PropertyObject statusExprPropObj = stepPropObj.GetPropertyObject("TS.StatusExpr", 0);
			int flags = statusExprPropObj.GetFlags ("", 0);

			bool hideStatus = (bool) newValue;
			if (hideStatus)
			{
				step.StatusExpression = HIDDEN_STATUS_EXPR;
				flags |= STATUS_COLLAPSED_FLAG;
			}
			else
			{
				// Unhiding empties the expression rather than restoring a previous one.
				step.StatusExpression = String.Empty;
				flags &= ~STATUS_COLLAPSED_FLAG;
			}

			statusExprPropObj.SetFlags ("", 0, flags);
		}

		public object GetStateForUndo(object stepObject)
		{
			return GetValue(stepObject);
		}

		public void RestoreStateForUndo(object stepObject, object stateObject)
		{
			SetValue (stepObject, stateObject);
		}

		public bool IsEditable(object stepObject)
		{
			return (IsPropertyEditable(stepObject));
		}

		/// <summary>
		/// Always defaults to false.
		/// </summary>
		public object GetDefaultValue(object stepObject)
		{
			return (false);
		}
		#endregion
	}



	/// <summary>
	/// Tab descriptor for the label step type: each CreatePanel call builds a new panel, and
	/// TextExpr is an expression that fetches the tab caption from the LABEL_STEP_TYPE resource
	/// strings.
	/// </summary>
	class LabelTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel ()
		{
			return new LabelSettingsPanel();
		}

		public override string IconName
		{
			get {return("label.ico");}
		}

		public override string TextExpr
		{
			get {return ("ResStr(\"LABEL_STEP_TYPE\", \"TAB_TEXT\")");}
		}
	}
}

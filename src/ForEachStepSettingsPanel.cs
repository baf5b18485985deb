/*
 * Provides the settings panel for a for-each step. It has expression boxes for the array and for
 * the current element, offset and subscript, a combo that chooses array or stream iteration, and
 * stream-only options for field mapping and closing at end of file. Initialize binds every control
 * to its step property and fills the combo. RefreshContents points the expression boxes at the
 * current edit context and reloads all values. The change handlers re-run UpdateEnabled or
 * UpdateExpectedElementType, so the element box's allowed types follow the iteration type and, for
 * arrays, the evaluated array's element type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public partial class NI_Flow_ForEachSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
	{
		#region Windows Form Designer generated code
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mArrayToIterateOverLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel2;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel3;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel4;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mArrayExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mCurOffsetExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mCurElemExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mCurScriptExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mIterateOverStreamGroupBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mFieldMappingExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mFieldMappingLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mIterationTypeCombo;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mAutoCloseAtEndOfFile;
		
		#endregion
		#region Class Data Members
		//keep track of iteration types
		private const double ITERATE_OVER_ARRAY = 0.0;
		/// <summary>
		/// Stored as each combo item's value in Initialize, and UpdateEnabled and
		/// UpdateExpectedElementType compare SelectedIndex to these, so item order in the combo
		/// must match the values: array at index 0, stream at index 1.
		/// </summary>
		private const double ITERATE_OVER_STREAM = 1.0;

		#endregion


		public NI_Flow_ForEachSettingsPanel()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer's component container only on an explicit Dispose call, then lets
		/// the base class release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		
		private void InitializeComponent()
		{ 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_ForEachSettingsPanel));
			this.mArrayExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mArrayToIterateOverLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mCurScriptExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.tsLabel4 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mCurOffsetExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mCurElemExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mIterateOverStreamGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
			this.mAutoCloseAtEndOfFile = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mFieldMappingExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mFieldMappingLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mIterationTypeCombo = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			((System.ComponentModel.ISupportInitialize)(this.mArrayExprEdit)).BeginInit();
			this.tsGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mCurScriptExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mCurOffsetExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mCurElemExprEdit)).BeginInit();
			this.mIterateOverStreamGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mFieldMappingExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mIterationTypeCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// mArrayExprEdit
			// 
			this.mArrayExprEdit.CommandDescription = "EDIT_ARRAYTOITERATEOVER";
			this.mArrayExprEdit.Label = this.mArrayToIterateOverLabel;
			this.mArrayExprEdit.Location = new System.Drawing.Point(8, 24);
			this.mArrayExprEdit.Name = "mArrayExprEdit";
			this.mArrayExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mArrayExprEdit.OcxState")));
			this.mArrayExprEdit.Size = new System.Drawing.Size(312, 19);
			this.mArrayExprEdit.TabIndex = 1;
			this.mArrayExprEdit.Change += new System.EventHandler(this.mArrayExprEdit_Change);
			// 
			// mArrayToIterateOverLabel
			// 
			this.mArrayToIterateOverLabel.BackColor = System.Drawing.Color.Transparent;
			this.mArrayToIterateOverLabel.Location = new System.Drawing.Point(8, 8);
			this.mArrayToIterateOverLabel.Name = "mArrayToIterateOverLabel";
			this.mArrayToIterateOverLabel.Size = new System.Drawing.Size(135, 13);
			this.mArrayToIterateOverLabel.TabIndex = 0;
			this.mArrayToIterateOverLabel.Text = "ARRAYTOITERATEOVER";
			// 
			// tsGroupBox1
			// 
			this.tsGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.tsGroupBox1.Controls.Add(this.mCurScriptExprEdit);
			this.tsGroupBox1.Controls.Add(this.tsLabel4);
			this.tsGroupBox1.Controls.Add(this.tsLabel3);
			this.tsGroupBox1.Controls.Add(this.tsLabel2);
			this.tsGroupBox1.Controls.Add(this.mCurOffsetExprEdit);
			this.tsGroupBox1.Controls.Add(this.mCurElemExprEdit);
			this.tsGroupBox1.Location = new System.Drawing.Point(8, 56);
			this.tsGroupBox1.Name = "tsGroupBox1";
			this.tsGroupBox1.Size = new System.Drawing.Size(320, 168);
			this.tsGroupBox1.TabIndex = 2;
			this.tsGroupBox1.TabStop = false;
			this.tsGroupBox1.Text = "CURRENTARRAYELEMENTLOOPVARIABLES(OPTIONAL)";
			// 
			// mCurScriptExprEdit
			// 
			this.mCurScriptExprEdit.CommandDescription = "EDIT_CURRENT_SUBSCRIPT";
			this.mCurScriptExprEdit.Label = this.tsLabel4;
			this.mCurScriptExprEdit.Location = new System.Drawing.Point(8, 136);
			this.mCurScriptExprEdit.Name = "mCurScriptExprEdit";
			this.mCurScriptExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mCurScriptExprEdit.OcxState")));
			this.mCurScriptExprEdit.Size = new System.Drawing.Size(304, 19);
			this.mCurScriptExprEdit.TabIndex = 5;
			// 
			// tsLabel4
			// 
			this.tsLabel4.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel4.Location = new System.Drawing.Point(8, 120);
			this.tsLabel4.Name = "tsLabel4";
			this.tsLabel4.Size = new System.Drawing.Size(166, 13);
			this.tsLabel4.TabIndex = 4;
			this.tsLabel4.Text = "CURRENT_SUBSCRIPT_LABEL";
			// 
			// tsLabel3
			// 
			this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel3.Location = new System.Drawing.Point(8, 72);
			this.tsLabel3.Name = "tsLabel3";
			this.tsLabel3.Size = new System.Drawing.Size(146, 13);
			this.tsLabel3.TabIndex = 2;
			this.tsLabel3.Text = "CURRENT_OFFSET_LABEL";
			// 
			// tsLabel2
			// 
			this.tsLabel2.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel2.Location = new System.Drawing.Point(8, 24);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Size = new System.Drawing.Size(156, 13);
			this.tsLabel2.TabIndex = 0;
			this.tsLabel2.Text = "CURRENT_ELEMENT_LABEL";
			// 
			// mCurOffsetExprEdit
			// 
			this.mCurOffsetExprEdit.CommandDescription = "EDIT_CURRENT_OFFSET";
			this.mCurOffsetExprEdit.Label = this.tsLabel3;
			this.mCurOffsetExprEdit.Location = new System.Drawing.Point(8, 88);
			this.mCurOffsetExprEdit.Name = "mCurOffsetExprEdit";
			this.mCurOffsetExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mCurOffsetExprEdit.OcxState")));
			this.mCurOffsetExprEdit.Size = new System.Drawing.Size(304, 19);
			this.mCurOffsetExprEdit.TabIndex = 4;
			// 
			// mCurElemExprEdit
			// 
			this.mCurElemExprEdit.CommandDescription = "EDIT_CURRENT_ELEMENT";
			this.mCurElemExprEdit.Label = this.tsLabel2;
			this.mCurElemExprEdit.Location = new System.Drawing.Point(8, 40);
			this.mCurElemExprEdit.Name = "mCurElemExprEdit";
			this.mCurElemExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mCurElemExprEdit.OcxState")));
			this.mCurElemExprEdit.Size = new System.Drawing.Size(304, 19);
			this.mCurElemExprEdit.TabIndex = 3;
			// 
			// mIterateOverStreamGroupBox
			// 
			this.mIterateOverStreamGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.mIterateOverStreamGroupBox.Controls.Add(this.mAutoCloseAtEndOfFile);
			this.mIterateOverStreamGroupBox.Controls.Add(this.mFieldMappingExprEdit);
			this.mIterateOverStreamGroupBox.Controls.Add(this.mFieldMappingLabel);
			this.mIterateOverStreamGroupBox.Location = new System.Drawing.Point(334, 56);
			this.mIterateOverStreamGroupBox.Name = "mIterateOverStreamGroupBox";
			this.mIterateOverStreamGroupBox.Size = new System.Drawing.Size(320, 93);
			this.mIterateOverStreamGroupBox.TabIndex = 4;
			this.mIterateOverStreamGroupBox.TabStop = false;
			this.mIterateOverStreamGroupBox.Text = "STREAM_OPTIONS";
			this.mIterateOverStreamGroupBox.Visible = false;
			// 
			// mAutoCloseAtEndOfFile
			// 
			this.mAutoCloseAtEndOfFile.CommandDescription = "CHANGE_AUTO_CLOSE_AT_EOF";
			this.mAutoCloseAtEndOfFile.Location = new System.Drawing.Point(6, 68);
			this.mAutoCloseAtEndOfFile.Name = "mAutoCloseAtEndOfFile";
			this.mAutoCloseAtEndOfFile.Size = new System.Drawing.Size(194, 17);
			this.mAutoCloseAtEndOfFile.TabIndex = 7;
			this.mAutoCloseAtEndOfFile.Text = "AUTO_CLOSE_AT_END_OF_FILE";
			this.mAutoCloseAtEndOfFile.UseVisualStyleBackColor = true;
			// 
			// mFieldMappingExprEdit
			// 
			this.mFieldMappingExprEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.mFieldMappingExprEdit.CommandDescription = "EDIT_FIELD_MAPPING";
			this.mFieldMappingExprEdit.DisplayString = "";
			this.mFieldMappingExprEdit.Location = new System.Drawing.Point(6, 36);
			this.mFieldMappingExprEdit.Name = "mFieldMappingExprEdit";
			this.mFieldMappingExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mFieldMappingExprEdit.OcxState")));
			this.mFieldMappingExprEdit.Size = new System.Drawing.Size(308, 19);
			this.mFieldMappingExprEdit.TabIndex = 6;
			// 
			// mFieldMappingLabel
			// 
			this.mFieldMappingLabel.Location = new System.Drawing.Point(6, 20);
			this.mFieldMappingLabel.Name = "mFieldMappingLabel";
			this.mFieldMappingLabel.Size = new System.Drawing.Size(131, 13);
			this.mFieldMappingLabel.TabIndex = 4;
			this.mFieldMappingLabel.Text = "FIELD_MAPPING_LABEL";
			// 
			// mIterationTypeCombo
			// 
			this.mIterationTypeCombo.CommandDescription = "CHANGE_ITERATION_TYPE";
			this.mIterationTypeCombo.Location = new System.Drawing.Point(334, 24);
			this.mIterationTypeCombo.Name = "mIterationTypeCombo";
			this.mIterationTypeCombo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mIterationTypeCombo.OcxState")));
			this.mIterationTypeCombo.Size = new System.Drawing.Size(314, 19);
			this.mIterationTypeCombo.TabIndex = 2;
			this.mIterationTypeCombo.Changed += new NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEventHandler(this.mDataSourceCombo_Changed);
			// 
			// NI_Flow_ForEachSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.mIterationTypeCombo);
			this.Controls.Add(this.mIterateOverStreamGroupBox);
			this.Controls.Add(this.mArrayToIterateOverLabel);
			this.Controls.Add(this.tsGroupBox1);
			this.Controls.Add(this.mArrayExprEdit);
			this.Name = "NI_Flow_ForEachSettingsPanel";
			this.ResourceStringCategory = "NI_FLOW_FOREACH_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mArrayExprEdit)).EndInit();
			this.tsGroupBox1.ResumeLayout(false);
			this.tsGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mCurScriptExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mCurOffsetExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mCurElemExprEdit)).EndInit();
			this.mIterateOverStreamGroupBox.ResumeLayout(false);
			this.mIterateOverStreamGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mFieldMappingExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mIterationTypeCombo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#endregion

		#region Private Methods

		private String TranslateRString(String rstring)
		{
			// Looks up a string under this panel's ResourceStringCategory, which
			// InitializeComponent sets to NI_FLOW_FOREACH_STEP_TYPE.
			return MiscUtil.RString( Engine, ResourceStringCategory, rstring );
		}		

		/// <summary>
		/// The stream options apply only when iterating over a stream, and the element types follow
		/// the iteration type.
		/// </summary>
		private void UpdateEnabled()
		{
			// The stream group box starts hidden in InitializeComponent, so this line is what
			// shows it once stream iteration is selected.
			mIterateOverStreamGroupBox.Visible = (mIterationTypeCombo.SelectedIndex == ITERATE_OVER_STREAM);
			UpdateExpectedElementType();
		}
		#endregion
		
		#region From BaseInfoControl
		protected override void Initialize()
		{
			base.Initialize ();
			// Each control is bound to its step property by name here, so RefreshContents has a
			// property to load for every control.
			mArrayExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ArrayExpr" );
			mCurOffsetExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("OffsetExpr" );
			mCurElemExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ArrayElementExpr" );
			mCurScriptExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SubscriptExpr" );
			mIterationTypeCombo.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("IterationType" );
			mFieldMappingExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("FieldMappingExpr" );
			mAutoCloseAtEndOfFile.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("AutoCloseAtEndOfFile" );

			// Items are inserted array first, then stream, so each item's index equals the
			// constant it carries.
			mIterationTypeCombo.Items.Insert(-1, TranslateRString("ITERATE_OVER_ARRAY"), -1, (Object)ITERATE_OVER_ARRAY );
			mIterationTypeCombo.Items.Insert(-1, TranslateRString("ITERATE_OVER_STREAM"), -1, (Object)ITERATE_OVER_STREAM );		
			// Applied once here so that visibility and element types already match the combo
			// before any Changed event.
			UpdateEnabled();
		}
	
		protected override void RefreshContents(RefreshReasons refreshReason)
		{
			// The as cast yields null when the edit context is not a PropertyObject, and that null
			// is then given to every expression box.
			PropertyObject context = SelectedSteps.EditManager.EditContext as PropertyObject;

			// Only the expression boxes take a context, and it is set before the refresh calls
			// below so each box refreshes against the current edit context.
			mArrayExprEdit.Context = context;
			mCurOffsetExprEdit.Context = context;
			mCurElemExprEdit.Context = context;
			mCurScriptExprEdit.Context = context;
			mFieldMappingExprEdit.Context = context;
			
			mArrayExprEdit.RefreshControlValue();
			mCurOffsetExprEdit.RefreshControlValue();
			mCurElemExprEdit.RefreshControlValue();
			mCurScriptExprEdit.RefreshControlValue();
			mIterationTypeCombo.RefreshControlValue();
			mFieldMappingExprEdit.RefreshControlValue();	
			mAutoCloseAtEndOfFile.RefreshControlValue();
		} 
	
		protected override void RegisterForGotoLocation() 
		{
			// Registers all seven bound controls, the same set that RefreshContents reloads.
			RegisterControlForGotoLocation( mArrayExprEdit );
			RegisterControlForGotoLocation( mCurElemExprEdit ); 
			RegisterControlForGotoLocation( mCurOffsetExprEdit );
			RegisterControlForGotoLocation( mCurScriptExprEdit );
			RegisterControlForGotoLocation( mIterationTypeCombo );
			RegisterControlForGotoLocation( mFieldMappingExprEdit );
			RegisterControlForGotoLocation( mAutoCloseAtEndOfFile );
		} 

		private void UpdateExpectedElementType()
		{
			EvaluationTypes expectedType = null;			
	
			// Iterating over a stream?
			if (mIterationTypeCombo.SelectedIndex == ITERATE_OVER_STREAM)
			{	
				// For a stream, the current element may be a string, number, Boolean, object
				// reference or enum, whatever the array expression holds.
				int validEvalTypes = (int)(
						PropertyValueTypeMasks.PropValTypeString |
						PropertyValueTypeMasks.PropValTypeNumber | 
						PropertyValueTypeMasks.PropValTypeBoolean | 
						PropertyValueTypeMasks.PropValTypeObjectRef | 
						PropertyValueTypeMasks.PropValTypeEnum);

				expectedType = Engine.NewEvaluationTypes( validEvalTypes );
			}
			else
			{
				// Start with all types
				expectedType = Engine.NewEvaluationTypes((int)PropertyValueTypeMasks.PropValTypeAll);			
		
				// Evaluate the value of the expression array expression
				PropertyObject arrayValue = null;
				// If evaluation fails, arrayValue stays null and the element keeps accepting all
				// types.
				try
				{
					// Evaluates the array expression's current text to learn the type of its
					// value.
					arrayValue = mArrayExprEdit.Evaluate((int)EvalOptionConstants.EvalOptionTab);		
				}
				catch (System.Runtime.InteropServices.COMException)
				{
					// evaluate the value of the mArrayExprEdit 
					// this can throw an exception if the step contains
					// a function call that does not exist
				};
			
				// If it is an array, then update expectedType accordingly.
				if ((arrayValue != null) && (arrayValue.Type.ValueType == PropertyValueTypes.PropValTypeArray))
				{
					// Update All
					PropertyObjectType fromType = arrayValue.Type.ElementType;		
					// Converts the array's element type into the allowed evaluation types for the
					// current element box.
					MiscUtil.PropertyObjectTypeToEvaluationTypes(fromType, ref expectedType);				
					
					// When the element type has a name, the flag below requires values of that
					// named type.
					if (( fromType.TypeName.Length > 0 ))
						expectedType.PropertyValueTypeFlags |= (int)PropertyValueTypeMasks.PropValTypeAllowOnlySpecifiedTypeName;

					// Always allow an element type name to be specified regardless of the specified array's type info					
					expectedType.PropertyValueTypeFlags |= (int)PropertyValueTypeMasks.PropValTypeAllowAnyType;					
				}			
			}

			// Update the expression control
			mCurElemExprEdit.SetValidEvaluationTypes( expectedType );	
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Runs on each edit of the array expression so the element box's allowed types track the
		/// array being iterated.
		/// </summary>
		private void mArrayExprEdit_Change(object sender, System.EventArgs e)
		{
			UpdateExpectedElementType();
		}
		/// <summary>
		/// Wired to the iteration type combo's Changed event, and it updates stream-option
		/// visibility and element types together.
		/// </summary>
		private void mDataSourceCombo_Changed(object sender, NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEvent e)
		{
			UpdateEnabled();
		}
		#endregion

		#region IHelpSupport
		
			public string HelpFilePath
			{
				get
				{
					return "";
				}
			}
  
			public int HelpID
			{
				get
				{
					return 9200;
				}
			}
	
		#endregion

	}

	/// <summary>
	/// Supplies the step type editor with a new panel, its icon path and a ResStr expression for
	/// the tab caption that uses the panel's resource category.
	/// </summary>
	internal class NI_Flow_ForEachTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel()
		{
			return new NI_Flow_ForEachSettingsPanel();
		}

		public override string IconName
		{
			get { return "FlowControl\\NI_ForEach.ico"; } 
		}

		public override string TextExpr
		{
			get { return "ResStr(\"NI_FLOW_FOREACH_STEP_TYPE\", \"TAB_TEXT\")"; }
		}

	}
}

/*
 * Builds the editing area for the Notification step's status-query operation. It has one
 * expression box for the notification name or reference, and a property grid with five expression
 * rows whose results are stored by the step. Initialize must run first: it stores the parent panel
 * that supplies the engine, translator and font, binds the editors to step properties and builds
 * the grid rows. RegisterControlForGotoLocation and RefreshContents rely on that setup. Column
 * widths are recomputed whenever the grid resizes, so the label column always fits the longest
 * translated row name.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.Interop.UI;
	using NationalInstruments.TestStand.Interop.UI.Ax;
	using NationalInstruments.TestStand.SeqEdit.Support;

	/// <summary>
	/// This is the UserControl that is the user interface for the "Get Status" Notification step type.
	/// </summary>
	public class NotificationGetStatusUserControl : UserControl
	{
		/// <summary>
		/// Stays null until Initialize runs. Engine, Translator and the font used to measure column
		/// labels are all read through it.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private System.ComponentModel.Container components = null;
		private TSExprTextBox mNotificationNameExprEdit;
		private TSLabel mNotificationNameLabel;
		private PropertyPanelControl mPropertyPanelControl;
		private TSLabel mOptionalLabel;
		private PropertyListPropertyPanelManager mPropertyPanelManager;
		
		/// <summary>
		/// The engine object associated with TestStand.
		/// </summary>
		private Engine Engine
		{
			get 
			{
				// Throws if read before Initialize has stored the parent panel.
				return mParentPanel.Engine;
			}
		}

		/// <summary>
		/// The active ITranslator for the Sequence Editor.
		/// </summary>
		private ITranslator Translator
		{
			get 
			{
				return mParentPanel.Translator;
			}
		}

		/// <summary>
		/// Gets the control that edits the notification name.
		/// </summary>
		public TSExprTextBox NotificationNameExprEdit
		{
			get
			{
				return mNotificationNameExprEdit;
			}
		}

		public NotificationGetStatusUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationGetStatusUserControl));
			this.mNotificationNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mNotificationNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
			this.mOptionalLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mNotificationNameExprEdit
			// 
			this.mNotificationNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mNotificationNameExprEdit.CommandDescription = "EDIT_NOTIFICATION_NAME";
			this.mNotificationNameExprEdit.DisplayString = "";
			this.mNotificationNameExprEdit.Label = this.mNotificationNameLabel;
			this.mNotificationNameExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mNotificationNameExprEdit.Name = "mNotificationNameExprEdit";
			this.mNotificationNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNotificationNameExprEdit.OcxState")));
			this.mNotificationNameExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mNotificationNameExprEdit.TabIndex = 1;
			// 
			// mNotificationNameLabel
			// 
			this.mNotificationNameLabel.AutoSize = false;
			this.mNotificationNameLabel.Location = new System.Drawing.Point(12, 22);
			this.mNotificationNameLabel.Name = "mNotificationNameLabel";
			this.mNotificationNameLabel.Size = new System.Drawing.Size(257, 44);
			this.mNotificationNameLabel.TabIndex = 0;
			this.mNotificationNameLabel.Text = "NOTIFICATION_NAME_REF_EXPRESSION";
			// 
			// mPropertyPanelControl
			// 
			this.mPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mPropertyPanelControl.AutoSize = true;
			this.mPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
			this.mPropertyPanelControl.HierarchicalView = false;
			this.mPropertyPanelControl.Location = new System.Drawing.Point(15, 82);
			this.mPropertyPanelControl.Name = "mPropertyPanelControl";
			this.mPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
			this.mPropertyPanelControl.Size = new System.Drawing.Size(580, 134);
			this.mPropertyPanelControl.TabIndex = 3;
			this.mPropertyPanelControl.Resize += new System.EventHandler(this.mPropertyPanelControl_Resize);
			// 
			// mOptionalLabel
			// 
			this.mOptionalLabel.Location = new System.Drawing.Point(12, 66);
			this.mOptionalLabel.Name = "mOptionalLabel";
			this.mOptionalLabel.Size = new System.Drawing.Size(61, 13);
			this.mOptionalLabel.TabIndex = 2;
			this.mOptionalLabel.Text = "OPTIONAL";
			// 
			// NotificationGetStatusUserControl
			// 
			this.Controls.Add(this.mOptionalLabel);
			this.Controls.Add(this.mPropertyPanelControl);
			this.Controls.Add(this.mNotificationNameExprEdit);
			this.Controls.Add(this.mNotificationNameLabel);
			this.Name = "NotificationGetStatusUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mNotificationNameExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// This function initializes the user control. For example, it registers all the
		/// controls that can be used for locating the step features.
		/// </summary>
		/// <param name="parentPanel">
		/// The StepSettingsPanel control in which this user control is placed.
		/// </param>
		public void Initialize(StepSettingsPanel parentPanel)
		{
			// Stored first because the Translator and Engine calls below, and SetColumnSizes, all
			// read through the parent panel.
			mParentPanel = parentPanel;

			mPropertyPanelControl.GridLines = true;

			mNotificationNameExprEdit.PropertySpecifier = StepCollection.GetPropertySpecifier("NameOrRefExpr");
			// The name box accepts either a string name or a notification reference cluster.
			mNotificationNameExprEdit.RequiredTypes = (int)(DataTypeFlags.String | DataTypeFlags.NotificationRefCluster);
			mNotificationNameExprEdit.ErrorCheck = ErrorCheck.WarningCheck;

			// The manager wraps the grid control; the binders below become its rows through
			// AddRow.
			mPropertyPanelManager = new PropertyListPropertyPanelManager(mPropertyPanelControl);

			// Each binder ties one step property to an expression cell, using a translated edit
			// description. The allowed result type is Boolean for the exists, is-set and
			// auto-clear rows, Number for the waiting-thread count, and any type for the stored
			// data.
			IPropertySpecifier  alreadyExistsSpecifier	 = StepCollection.GetPropertySpecifier("AlreadyExistsExpr");
			ExprTextBoxPropertyPanelCellBinder alreadyExistsBinder = new ExprTextBoxPropertyPanelCellBinder(alreadyExistsSpecifier,Translator.Translate("EDIT_ALREADY_EXISTS"));
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes((int)(DataTypeFlags.Boolean));
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.WarningCheck;

			IPropertySpecifier  numThreadsWaitingSpecifier	 = StepCollection.GetPropertySpecifier("NumThreadsWaitingExpr");
			ExprTextBoxPropertyPanelCellBinder numThreadsWaitingBinder = new ExprTextBoxPropertyPanelCellBinder(numThreadsWaitingSpecifier,Translator.Translate("EDIT_NUM_THREAD_WAIT"));
			numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes((int)(DataTypeFlags.Number));
			numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.WarningCheck;

			IPropertySpecifier  isSetSpecifier				 = StepCollection.GetPropertySpecifier("IsSetExpr");
			ExprTextBoxPropertyPanelCellBinder isSetBinder = new ExprTextBoxPropertyPanelCellBinder(isSetSpecifier,Translator.Translate("EDIT_IS_SET"));
			isSetBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes((int)(DataTypeFlags.Boolean));
			isSetBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.WarningCheck;

			IPropertySpecifier  isAutoClearSpecifier		 = StepCollection.GetPropertySpecifier("IsAutoClearExpr");
			ExprTextBoxPropertyPanelCellBinder isAutoClearBinder = new ExprTextBoxPropertyPanelCellBinder(isAutoClearSpecifier,Translator.Translate("EDIT_IS_AUTO_CLEAR"));
			isAutoClearBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes((int)(DataTypeFlags.Boolean));
			isAutoClearBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.WarningCheck;

			IPropertySpecifier  dataSpecifier				 = StepCollection.GetPropertySpecifier("DataExpr");
			ExprTextBoxPropertyPanelCellBinder dataOutBinder = new ExprTextBoxPropertyPanelCellBinder(dataSpecifier, Translator.Translate("EDIT_STORE_DATA_OUT"));
			dataOutBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes((int)DataTypeFlags.All);
			dataOutBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.WarningCheck;

			// Rows appear in this order. SetColumnSizes measures the same five translated labels,
			// so a new row also needs a measurement there and a change to the row count below.
			mPropertyPanelManager.AddRow(Translator.Translate("NOTIFICATION_EXISTS"), alreadyExistsBinder);
			mPropertyPanelManager.AddRow(Translator.Translate("NUM_THR_WAIT"), numThreadsWaitingBinder);
			mPropertyPanelManager.AddRow(Translator.Translate("IS_SET"), isSetBinder);
			mPropertyPanelManager.AddRow(Translator.Translate("IS_AUTO_CLEAR"), isAutoClearBinder);
			mPropertyPanelManager.AddRow(Translator.Translate("STORE_DATA"), dataOutBinder);
			
			// Runs after the rows are added, because it reads columns 0 and 1 of the grid.
			SetColumnSizes();

			int rows = 5;
			// Sets the grid tall enough for five 23-pixel rows plus 4 pixels: 5 * 23 + 4 = 119.
			mPropertyPanelControl.Height = rows*23+4;
		}
		/// <summary>
		/// Finds the widest of the five translated row labels in the parent panel's font, then
		/// splits the grid's width between the name and value columns.
		/// </summary>
		private void SetColumnSizes()
		{
			Size s = TextRenderer.MeasureText(Translator.Translate("NOTIFICATION_EXISTS"), mParentPanel.Font);
			int fittedColumnWidth = s.Width;

			s =	TextRenderer.MeasureText(Translator.Translate("NUM_THR_WAIT"), mParentPanel.Font);
			if (s.Width > fittedColumnWidth)
				fittedColumnWidth = s.Width;

			s =	TextRenderer.MeasureText(Translator.Translate("IS_SET"), mParentPanel.Font);
			if (s.Width > fittedColumnWidth)
				fittedColumnWidth = s.Width;

			s =	TextRenderer.MeasureText(Translator.Translate("IS_AUTO_CLEAR"), mParentPanel.Font);
			if (s.Width > fittedColumnWidth)
				fittedColumnWidth = s.Width;

			s =	TextRenderer.MeasureText(Translator.Translate("STORE_DATA"), mParentPanel.Font);
			if (s.Width > fittedColumnWidth)
				fittedColumnWidth = s.Width;

			// For example, with a 580-pixel client width and a widest label of 120, panelWidth is
			// 576, column 0 gets 125 and column 1 gets 451.
			int panelWidth = mPropertyPanelControl.ClientRectangle.Width-4;

			// Set the name column size so it will show all the data and give the rest of the space to the value column.
			mPropertyPanelControl.Columns[0].Width = fittedColumnWidth + 5;
			mPropertyPanelControl.Columns[1].Width = panelWidth - fittedColumnWidth - 5;
		}
		/// <summary>
		/// Updates the user interface with fresh data from the PropertyObject.
		/// </summary>
		/// <param name="context">
		/// An object that has all the properties that can edited in this user interface.
		/// </param>
		public void RefreshContents(PropertyObject context)
		{
			// The grid and the name box each receive the same context before refreshing, so both
			// read the current step.
			mPropertyPanelControl.Context = context;

			mNotificationNameExprEdit.Context = context;
			mNotificationNameExprEdit.RefreshControlValue();

			// Requires Initialize to have created the manager.
			mPropertyPanelManager.Refresh();
		}

		private void mPropertyPanelControl_Resize(object sender, EventArgs e)
		{
			// SetColumnSizes indexes columns 0 and 1, so resizes that happen before the grid has
			// columns are ignored.
			if (mPropertyPanelControl.Columns.Count > 0) 
			{
				SetColumnSizes();
			}		
		}

		public void RegisterControlForGotoLocation()
		{
			// One predicate is shared by both registrations, so the name box and the whole grid
			// are located only for steps whose operation is GetStatus.
			PropertyLocationTable.BoolDelegate predicate = new PropertyLocationTable.BoolDelegate(CanGotoGetStatus);
			mParentPanel.RegisterControlForGotoLocation(mNotificationNameExprEdit,predicate);
			mParentPanel.RegisterControlForGotoLocation(mPropertyPanelManager,predicate);
		}

		bool CanGotoGetStatus(StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			Double operation;
			// Returns false when the Operation value cannot be read; otherwise the number is
			// truncated to int and compared with GetStatus.
			return operationAccessor.TryGetValue(out operation) && (int)operation == (int)NotificationSettingsPanel.NotificationOptions.GetStatus;
		}
	}
}

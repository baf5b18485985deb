/*
 * A settings panel that edits the lock alternatives of the selected steps. It shows a grid of
 * expressions from the steps' "ResourceExpressions" array, with add, remove, move-up and move-down
 * buttons, and a separate expression box bound to "SelectedResourceExpression". Initialize builds
 * the grid manager, column and cell binder, and RefreshContents later binds the current edit
 * context and reloads the rows. Each button click works out which rows are affected, calls
 * BeforeInvoke on the button, and runs one of the nested invoker classes through SelectedSteps
 * against a step's PropertyObject. On success it refreshes the grid and reselects rows, and
 * UpdateEnable recomputes which buttons are usable after every refresh, appearance change or
 * selection change.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
  #region Using Directives

  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Collections.Generic;
  using System.Drawing;

  using NationalInstruments.TestStand.Interop.API;
  using NationalInstruments.TestStand.Interop.UI;

  using NationalInstruments.TestStand.SeqEdit.Support;
  using NationalInstruments.TestStand.TSUtils;

  #endregion

  /// <summary>
  /// Summary description for AutoScheduleResourceSettingsPanel.
  /// </summary>
  public class AutoScheduleResourceSettingsPanel : StepTypeSettingsPanel, IHelpSupport
  {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    public AutoScheduleResourceSettingsPanel()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }
    #endregion

    #region Private Members

    private System.ComponentModel.IContainer components;
    private TSLabel mNoteLabel;
    private PropertyPanelControlWithAssociatedDeleteButton mLocksPropertyPanelControl;
    /// <summary>
    /// Created in Initialize and null before then, so LocksCollection, RefreshContents,
    /// RegisterForGotoLocation and the button handlers all depend on Initialize having run first.
    /// </summary>
    private PropertyArrayPropertyPanelManager mLocksPropertyPanelManager;
    private TSExprTextBox mAcquiredLockExprEdit;
    private PropertyPanelControlEditButton mAddLockButton;
    private PropertyPanelControlEditButton mRemoveLockButton;
    private PropertyPanelControlEditButton mMoveUpLockButton;
    private PropertyPanelControlEditButton mMoveDownLockButton;
    private TSLabel mAcquiredLockLabel;
    private TSLabel mAlternateLockLabel;

    PropertyObjectArrayAccessor LocksCollection
    {
      get
      {
        // The `as` cast gives null when the manager's collection accessor is not a
        // PropertyObjectArrayAccessor; AddLock, RemoveLock and SelectRow read Count from it
        // without a check.
        return mLocksPropertyPanelManager.RootData.CollectionAccessor as PropertyObjectArrayAccessor;
      }
    }


    #endregion

    #region Protected Functions

    #region Protected Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on an explicit dispose, but the base class is
      // always disposed.
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoScheduleResourceSettingsPanel));
      this.mNoteLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
      this.mLocksPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlWithAssociatedDeleteButton();
      this.mMoveDownLockButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
      this.mAcquiredLockExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
      this.mMoveUpLockButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
      this.mAcquiredLockLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
      this.mRemoveLockButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
      this.mAddLockButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
      this.mAlternateLockLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
      ((System.ComponentModel.ISupportInitialize)(this.mAcquiredLockExprEdit)).BeginInit();
      this.SuspendLayout();
      // 
      // mNoteLabel
      // 
      this.mNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.mNoteLabel.AutoSize = false;
      this.mNoteLabel.Location = new System.Drawing.Point(12, 168);
      this.mNoteLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.mNoteLabel.Name = "mNoteLabel";
      this.mNoteLabel.Size = new System.Drawing.Size(696, 33);
      this.mNoteLabel.TabIndex = 8;
      this.mNoteLabel.Text = "NOTE";
      // 
      // mLocksPropertyPanelControl
      // 
      this.mLocksPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.mLocksPropertyPanelControl.AutoSizeFirstColumn = true;
      this.mLocksPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
      this.mLocksPropertyPanelControl.Location = new System.Drawing.Point(15, 38);
      this.mLocksPropertyPanelControl.MultiSelect = true;
      this.mLocksPropertyPanelControl.Name = "mLocksPropertyPanelControl";
      this.mLocksPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
      this.mLocksPropertyPanelControl.Size = new System.Drawing.Size(693, 127);
      this.mLocksPropertyPanelControl.TabIndex = 1;
      // 
      // mMoveDownLockButton
      // 
      this.mMoveDownLockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mMoveDownLockButton.CommandDescription = "DOWN_LOCK";
      this.mMoveDownLockButton.Location = new System.Drawing.Point(714, 127);
      this.mMoveDownLockButton.Name = "mMoveDownLockButton";
      this.mMoveDownLockButton.PropertyPanelControl = null;
      this.mMoveDownLockButton.Size = new System.Drawing.Size(24, 24);
      this.mMoveDownLockButton.TabIndex = 5;
      this.mMoveDownLockButton.Text = "D";
      this.mMoveDownLockButton.UseVisualStyleBackColor = true;
      this.mMoveDownLockButton.Click += new System.EventHandler(this.mMoveDownLockButton_Click);
      // 
      // mAcquiredLockExprEdit
      // 
      this.mAcquiredLockExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.mAcquiredLockExprEdit.CommandDescription = "EDIT_ACQUIRED_LOCK";
      this.mAcquiredLockExprEdit.DisplayString = "";
      this.mAcquiredLockExprEdit.Location = new System.Drawing.Point(276, 203);
      this.mAcquiredLockExprEdit.Name = "mAcquiredLockExprEdit";
      this.mAcquiredLockExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAcquiredLockExprEdit.OcxState")));
      this.mAcquiredLockExprEdit.Size = new System.Drawing.Size(462, 19);
      this.mAcquiredLockExprEdit.TabIndex = 7;
      // 
      // mMoveUpLockButton
      // 
      this.mMoveUpLockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mMoveUpLockButton.CommandDescription = "UP_LOCK";
      this.mMoveUpLockButton.Location = new System.Drawing.Point(714, 98);
      this.mMoveUpLockButton.Name = "mMoveUpLockButton";
      this.mMoveUpLockButton.PropertyPanelControl = null;
      this.mMoveUpLockButton.Size = new System.Drawing.Size(24, 24);
      this.mMoveUpLockButton.TabIndex = 4;
      this.mMoveUpLockButton.Text = "U";
      this.mMoveUpLockButton.UseVisualStyleBackColor = true;
      this.mMoveUpLockButton.Click += new System.EventHandler(this.mMoveUpLockButton_Click);
      // 
      // mAcquiredLockLabel
      // 
      this.mAcquiredLockLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.mAcquiredLockLabel.Location = new System.Drawing.Point(12, 203);
      this.mAcquiredLockLabel.Name = "mAcquiredLockLabel";
      this.mAcquiredLockLabel.Size = new System.Drawing.Size(97, 13);
      this.mAcquiredLockLabel.TabIndex = 6;
      this.mAcquiredLockLabel.Text = "ACQUIRED_LOCK";
      // 
      // mRemoveLockButton
      // 
      this.mRemoveLockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mRemoveLockButton.CommandDescription = "REMOVE_LOCK";
      this.mRemoveLockButton.Location = new System.Drawing.Point(714, 68);
      this.mRemoveLockButton.Name = "mRemoveLockButton";
      this.mRemoveLockButton.PropertyPanelControl = null;
      this.mRemoveLockButton.Size = new System.Drawing.Size(24, 24);
      this.mRemoveLockButton.TabIndex = 3;
      this.mRemoveLockButton.Text = "-";
      this.mRemoveLockButton.UseVisualStyleBackColor = true;
      this.mRemoveLockButton.Click += new System.EventHandler(this.mRemoveLockButton_Click);
      // 
      // mAddLockButton
      // 
      this.mAddLockButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mAddLockButton.CommandDescription = "ADD_LOCK";
      this.mAddLockButton.Location = new System.Drawing.Point(714, 38);
      this.mAddLockButton.Name = "mAddLockButton";
      this.mAddLockButton.PropertyPanelControl = null;
      this.mAddLockButton.Size = new System.Drawing.Size(24, 24);
      this.mAddLockButton.TabIndex = 2;
      this.mAddLockButton.Text = "+";
      this.mAddLockButton.UseVisualStyleBackColor = true;
      this.mAddLockButton.Click += new System.EventHandler(this.mAddLockButton_Click);
      // 
      // mAlternateLockLabel
      // 
      this.mAlternateLockLabel.Location = new System.Drawing.Point(12, 22);
      this.mAlternateLockLabel.Name = "mAlternateLockLabel";
      this.mAlternateLockLabel.Size = new System.Drawing.Size(188, 13);
      this.mAlternateLockLabel.TabIndex = 0;
      this.mAlternateLockLabel.Text = "RESOURCE_LOCK_ALTERNATIVES";
      // 
      // AutoScheduleResourceSettingsPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScrollMinSize = new System.Drawing.Size(550, 200);
      this.Controls.Add(this.mAcquiredLockExprEdit);
      this.Controls.Add(this.mAcquiredLockLabel);
      this.Controls.Add(this.mAddLockButton);
      this.Controls.Add(this.mRemoveLockButton);
      this.Controls.Add(this.mMoveDownLockButton);
      this.Controls.Add(this.mMoveUpLockButton);
      this.Controls.Add(this.mNoteLabel);
      this.Controls.Add(this.mAlternateLockLabel);
      this.Controls.Add(this.mLocksPropertyPanelControl);
      this.Name = "AutoScheduleResourceSettingsPanel";
      this.ResourceStringCategory = "AUTOSCHEDULERESOURCE_STEP_TYPE";
      ((System.ComponentModel.ISupportInitialize)(this.mAcquiredLockExprEdit)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    #endregion
    #endregion

    #region Initialization

    /// <summary>
    /// This function will be called by the base panel after setting the ResourceManager.
    /// Override it to perform any other initialization work that requires translated strings,
    /// such as creating columns.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();

      // The designer's placeholder texts are cleared so the buttons show only the icons assigned
      // below.
      mAddLockButton.Text = "";
      mRemoveLockButton.Text = "";
      mMoveUpLockButton.Text = "";
      mMoveDownLockButton.Text = "";

      mAddLockButton.Image = TSImages.ImageList.Images["insert.ico"];
      mRemoveLockButton.Image = TSImages.ImageList.Images["delete.ico"];
      mMoveUpLockButton.Image = TSImages.ImageList.Images["NI_SequenceEditor\\StepSettings\\ni_sort_arrow_up.ico"];
      mMoveDownLockButton.Image = TSImages.ImageList.Images["NI_SequenceEditor\\StepSettings\\ni_sort_arrow_down.ico"];

      // Binds the single expression box to the step's SelectedResourceExpression property,
      // separate from the array edited in the grid.
      mAcquiredLockExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SelectedResourceExpression");


      // The manager must exist before the buttons, the column and the cell binder below are
      // attached to it or to its grid.
      mLocksPropertyPanelManager = new PropertyArrayPropertyPanelManager(mLocksPropertyPanelControl);
      
      // The designer left these references null; the buttons are tied to the lock grid here.
      mAddLockButton.PropertyPanelControl = mLocksPropertyPanelControl;
      mRemoveLockButton.PropertyPanelControl = mLocksPropertyPanelControl;
      mMoveDownLockButton.PropertyPanelControl = mLocksPropertyPanelControl;
      mMoveUpLockButton.PropertyPanelControl = mLocksPropertyPanelControl;
      // This name must match the array that RefreshContents, UpdateEnable and the three invoker
      // classes read, or the grid and the edits would target different data.
      mLocksPropertyPanelManager.ArrayLookupString = "ResourceExpressions";

      DragonNet.HeaderManager.Column ResourceExpressionColumn = new DragonNet.HeaderManager.Column(Translator.Translate("LOCK_EXPR"), 1000, 100, true, 1);
      
      mLocksPropertyPanelControl.Columns.Add(ResourceExpressionColumn);
      mLocksPropertyPanelControl.GridLines = true;
      
      // Each grid cell is edited through an expression box whose command description is
      // EDIT_ALT_LOCK.
      ExprTextBoxPropertyPanelCellBinder ExprCellBinder = new ExprTextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier(""),"EDIT_ALT_LOCK");
      mLocksPropertyPanelManager.AddColumn(ResourceExpressionColumn, ExprCellBinder);
      
      // The cell editor rejects empty expressions and reports expressions that do not evaluate
      // validly.
      ExprCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(780);
      ExprCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
      ExprCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_ValidEval;
      mAcquiredLockExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_ValidEval;
      mAcquiredLockExprEdit.RequiredTypes = 4;

      // Selection changes re-run UpdateEnable so the remove and move buttons follow the current
      // selection.
      mLocksPropertyPanelControl.SelectedRowChanged += new DragonNet.SelectionChangeEventHandler(mLocksPropertyPanelControl_SelectedRowChanged);
      
      // Registers the remove button as the grid's delete button.
      mLocksPropertyPanelControl.DeleteButton = mRemoveLockButton;
    }

    #endregion

    #region IHelpSupport Members

    /// <summary>
    /// Returns the path to the HTML help file.
    /// </summary>
    public string HelpFilePath
    {
      get { return string.Empty; }
    }
    
    /// <summary>
    /// Returns the help ID for this panel.
    /// </summary>
    public int HelpID
    {
      get { return 9802; }
    }

    #endregion

    #region Public Members

    #region StepTypeSettingsPanel Overrides

    /// <summary>
    /// The derived class overrides this function to respond to step status changes.
    /// </summary>
    protected override void RefreshContents(RefreshReasons refreshReason)
    {
      // The `as` cast yields null if the edit context is not a PropertyObject, and that null is
      // then passed on to both controls.
      PropertyObject editContext = this.SelectedSteps.EditManager.EditContext as PropertyObject;
      // The acquired-lock box is given the new edit context before it is refreshed.
      mAcquiredLockExprEdit.Context = editContext;
      mAcquiredLockExprEdit.RefreshControlValue();

      Debug.Assert(mLocksPropertyPanelControl != null);
      // The grid gets the same edit context as the acquired-lock box before its rows are reloaded.
      mLocksPropertyPanelControl.Context = editContext;
      
      // Each refresh asks SelectedSteps for a new accessor to the array instead of reusing an
      // earlier one.
      mLocksPropertyPanelManager.RefreshContents(SelectedSteps.GetPropertyObjectArrayAccessor("ResourceExpressions"));
      
      // Runs last so the button states reflect the rows that were just reloaded.
      UpdateEnable();
    }

    /// <summary>
    /// Used to update the appearance of the controls.
    /// </summary>
    public override void RefreshAppearance()
    {
      base.RefreshAppearance();

      UpdateEnable();
    }

    /// <summary>
    /// The derived class overrides this to register their controls for property
    /// browsing and handling of Goto commands.
    /// </summary>
    protected override void RegisterForGotoLocation()
    {
      RegisterControlForGotoLocation(mAcquiredLockExprEdit);
      RegisterControlForGotoLocation(mLocksPropertyPanelManager);
    }

    #endregion StepTypeSettingsPanel Overrides

    #endregion Public Members

    #region Private Members

    void UpdateEnable()
    {
      // Computes button states from the read-only flag, the smallest array count among the steps
      // (CountMin) and the current selection. For example, with CountMin 4 and rows 1–2 selected,
      // remove is enabled (2 rows remain), up is enabled (first row is not 0) and down is enabled
      // (last row is not 3).
      bool readOnly = SelectedSteps.EditManager.ReadOnly;
      int countMin = SelectedSteps.GetPropertyObjectArrayAccessor("ResourceExpressions").CountMin;
      
      Debug.Assert(mLocksPropertyPanelControl != null);
      // A selection counts only when its first row lies inside CountMin, so rows beyond the
      // shortest step's array disable remove and move.
      bool validRow = mLocksPropertyPanelControl.SelectedRows.IsAnyRowSelected && mLocksPropertyPanelControl.SelectedRows.FirstSelectedRow < countMin;
      // Remove stays enabled only if at least one row would be left. With CountMin 3, selecting 3
      // rows gives 0 and disables it.
      int afterRemovalCount = countMin - mLocksPropertyPanelControl.SelectedRows.Count;

      int firstIndex = validRow ? mLocksPropertyPanelControl.SelectedRows.FirstSelectedRow : -1;
      int lastIndex = validRow ? mLocksPropertyPanelControl.SelectedRows.LastSelectedRow : -1;

      mAddLockButton.Enabled = !readOnly;

      mRemoveLockButton.Enabled = validRow && !readOnly && afterRemovalCount > 0;

      mMoveDownLockButton.Enabled = validRow && !readOnly && lastIndex != countMin - 1;
      mMoveUpLockButton.Enabled = validRow && !readOnly && firstIndex != 0;
    }

    void mLocksPropertyPanelControl_SelectedRowChanged(object sender, DragonNet.SelectionChangedEventArgs e)
    {
      UpdateEnable();
    }

    #region ModifyingMethodInvokers

    /// <summary>
    /// The specifier is created on first use and cached, but a new invoker is requested from the
    /// current SelectedSteps on every access.
    /// </summary>
    ModifyingMethodInvoker AddLockInvoker
    {
      get
      {
        if (mAddLockMethodSpecifier == null)
        {
          mAddLockMethodSpecifier = new AddLockMethodInvoker();
        }
        return SelectedSteps.GetModifyingMethodInvoker(mAddLockMethodSpecifier);
      }
    }

    ModifyingMethodInvoker RemoveLockInvoker
    {
      get
      {
        if (mRemoveLockMethodSpecifier == null)
        {
          mRemoveLockMethodSpecifier = new RemoveLockMethodInvoker();
        }
        return SelectedSteps.GetModifyingMethodInvoker(mRemoveLockMethodSpecifier);
      }
    }

    ModifyingMethodInvoker MoveLockInvoker
    {
      get
      {
        if (mMoveLockMethodSpecifier == null)
        {
          mMoveLockMethodSpecifier = new MoveLockMethodInvoker();
        }
        return SelectedSteps.GetModifyingMethodInvoker(mMoveLockMethodSpecifier);
      }
    }
        #endregion

    private void mAddLockButton_Click(object sender, EventArgs e)
    {
      AddLock();
    }

    private void mRemoveLockButton_Click(object sender, EventArgs e)
    {
      RemoveLock();
    }

    private void mMoveUpLockButton_Click(object sender, EventArgs e)
    {
      MoveLock(false, mMoveUpLockButton);
    }

    private void mMoveDownLockButton_Click(object sender, EventArgs e)
    {
      MoveLock(true, mMoveDownLockButton);
    }

    void AddLock()
    {
      // The count is captured before the add so that, on success, SelectRow(length) selects the
      // element the add invoker appends at the old end of the array.
      int length = LocksCollection.Count;

      int indexToInsertBefore = mLocksPropertyPanelControl.SelectedRows.IsAnyRowSelected
                                ? mLocksPropertyPanelControl.SelectedRows.LastSelectedRow
                                : -1;

      ModifyingMethodInvoker invoker = AddLockInvoker;
      // BeforeInvoke receives the row expected to be selected afterwards, the new last index.
      mAddLockButton.BeforeInvoke(new int[] { length });
      if (invoker.Invoke(mAddLockButton, indexToInsertBefore))
      {
        mLocksPropertyPanelManager.Refresh();
        SelectRow(length);
      }
    }

    void RemoveLock()
    {
      // Picks the row to select after removal. With rows 2–3 selected, row 1 is chosen. With rows
      // 0–1 selected out of 4, row 0 is chosen. With all 3 of 3 rows selected, it stays -1 and
      // SelectRow clears the selection.
      int newRowToSelect = -1;

      if (mLocksPropertyPanelControl.SelectedRows.IsAnyRowSelected)
      {
        // Select the row before the first selected row.
        newRowToSelect = mLocksPropertyPanelControl.SelectedRows.FirstSelectedRow - 1;

        // If there is no such row but rows remain after removal, select line 0.
        if (newRowToSelect < 0 && LocksCollection.Count > mLocksPropertyPanelControl.SelectedRows.Count)
        {
          newRowToSelect = 0;
        }
      }

      ModifyingMethodInvoker invoker = RemoveLockInvoker;
      // When no row will remain selectable, BeforeInvoke receives an empty list.
      List<int> BeforeInvokeItems = new List<int>(1);
      
      if (newRowToSelect >= 0)
      {
        BeforeInvokeItems.Add(newRowToSelect);
      }

      mRemoveLockButton.BeforeInvoke(BeforeInvokeItems);
      // The indices are passed in order; RemoveLockMethodInvoker depends on ascending order for
      // its index correction.
      if (invoker.Invoke(mRemoveLockButton, mLocksPropertyPanelControl.SelectedRows.CreateOrderedIndexList()))
      {
        mLocksPropertyPanelManager.Refresh();
        SelectRow(newRowToSelect);
      }
      
    }

    void MoveLock(bool moveDown, PropertyPanelControlEditButton propertyPanelControlEditButton)
    {
      // Predicts where each selected row lands, one place up or down, and reselects exactly those
      // rows after a successful move. UpdateEnable keeps the buttons disabled when the selection
      // touches the end it would move past.
      List<int> invokedItemIndexes = new List<int>();
      foreach (int index in mLocksPropertyPanelControl.SelectedRows)
        invokedItemIndexes.Add(moveDown ? index + 1 : index - 1);

      ModifyingMethodInvoker invoker = MoveLockInvoker;
      propertyPanelControlEditButton.BeforeInvoke(invokedItemIndexes);
      if (invoker.Invoke(propertyPanelControlEditButton, mLocksPropertyPanelControl.SelectedRows.CreateOrderedIndexList(), moveDown))
      {
        // The grid is repainted in place rather than refreshed through the manager, as AddLock and
        // RemoveLock do.
        mLocksPropertyPanelControl.Invalidate();
        mLocksPropertyPanelControl.SelectMultipleRows(invokedItemIndexes);
      }
      
    }

    void SelectRow(int index)
    {
      // Clamps the index into the array. With Count 3, index 5 becomes 2. With Count 0, or an
      // index of -1, the selection is cleared instead.
      if (index >= LocksCollection.Count)
        index = LocksCollection.Count - 1;
      if (index >= 0 && index < LocksCollection.Count)
        mLocksPropertyPanelControl.SelectSingleRow(index);
      else
        mLocksPropertyPanelControl.SelectedRows.Clear();
    }
    #endregion


    /// <summary>
    /// This class is used to look up, create, and invoke a method on the "this"
    /// PropertyObject that corresponds to an "AddLock" button.
    /// </summary>
    class AddLockMethodInvoker : StepMethodSpecifierBase, IModifyingMethodSpecifier<PropertyObject>
    {
      public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
      {
        // Clones the array's element prototype and writes it at GetNumElements, which places the
        // new element after the current last one.
        PropertyObject lockExprArray = stepObject.GetPropertyObject("ResourceExpressions", 0);
        PropertyObject clonedPrototype = lockExprArray.ArrayElementPrototype.Clone("", 0);
        int elementIndex = lockExprArray.GetNumElements();
        lockExprArray.SetPropertyObjectByOffset(elementIndex, 1, clonedPrototype);
        return true;
      }
    }

    /// <summary>
    /// This class is used to look up, create, and invoke a method on the "this"
    /// PropertyObject step to remove the selected lock rows.
    /// </summary>
    class RemoveLockMethodInvoker : StepMethodSpecifierBase, IModifyingMethodSpecifier<PropertyObject>
    {
      public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
      {
        // Each earlier deletion shifts later elements down by one, so the i-th index is reduced by
        // i. Removing [1, 3] from 5 elements deletes index 1 and then index 2, which held the
        // original element 3.
        IList<int> removedIndices = (IList<int>) arguments[0];
        PropertyObject lockExprArray = stepObject.GetPropertyObject("ResourceExpressions", 0);
        
        for (int i = 0; i < removedIndices.Count; i++)
        {
          int realIndex = removedIndices[i];
          // Adjust the index to account for previously deleted items in the sequence
          realIndex -= i;
          
          int elementCount = lockExprArray.GetNumElements();
          // Indices that fall outside the array after adjustment are skipped rather than causing
          // an error.
          if (realIndex >= 0 && realIndex < elementCount)
          {
            lockExprArray.DeleteElements(realIndex, 1, 0);
          }
        }
        return true;
      }
    }

    /// <summary>
    /// This class is used to look up, create, and invoke a method on the "this"
    /// PropertyObject step to move the selected lock row up or down one index.
    /// </summary>
    class MoveLockMethodInvoker : StepMethodSpecifierBase, IModifyingMethodSpecifier<PropertyObject>
    {
      public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
      {
        IList<int> orderedIndexList = (IList<int>)arguments[0];
        bool moveDown = (bool)arguments[1];
        PropertyObject lockExprArray = stepObject.GetPropertyObject("ResourceExpressions", 0);
        
        // A downward move walks the list from its end and an upward move from its start, so each
        // element moves into a slot already vacated. Moving [2, 3] down in 5 elements moves 3 to 4
        // first, then 2 to 3.
        int reverseIndex = orderedIndexList.Count;
        
        for (int i = 0; i < orderedIndexList.Count; i++)
        {
          // reverseIndex counts down from Count - 1 to 0 while i counts up, so both ends of the list are
          // reachable in one loop.
          --reverseIndex;
          int currentItemIndex = moveDown ? orderedIndexList[reverseIndex] : orderedIndexList[i];
          int newItemIndex = moveDown ? currentItemIndex + 1 : currentItemIndex - 1;

          // The element is read, deleted from its slot, then written back at the neighbouring
          // index.
          PropertyObject moveSubject = lockExprArray.GetPropertyObjectByOffset(currentItemIndex, 0);
          lockExprArray.DeleteElements(currentItemIndex, 1, 0);
          lockExprArray.SetPropertyObjectByOffset(newItemIndex, 1, moveSubject);
          
        }
        return true;
      }
    }

    /// <summary>
    /// Specifiers created lazily by the invoker properties and reused for later clicks.
    /// </summary>
    IModifyingMethodSpecifier mAddLockMethodSpecifier;
    IModifyingMethodSpecifier mRemoveLockMethodSpecifier;
    IModifyingMethodSpecifier mMoveLockMethodSpecifier;
  }
}

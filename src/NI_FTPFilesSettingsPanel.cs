/*
 * Edits the settings of a step that moves files over FTP: text boxes and a remote host control are
 * bound to the step's host, user name and password properties, and a grid is bound to the step's
 * FilesToFTP array. Initialize builds the grid's columns and cell binders and publishes the
 * panel's image list through the static FTPUtil.sImageList, which the grid's row data reads for
 * the browse icon. The add, remove and copy buttons each compute a row to select, run a lazily
 * created method specifier through SelectedSteps, and then call RefreshFTPFileList. Refresh calls
 * reload the controls from the selected steps and end with UpdateEnable, which sets button state
 * from read-only status and the grid selection.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using DragonNet;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NI_FTPFilesSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel,NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        /// <summary>
        /// Created in Initialize; it links the mFiles grid to the FilesToFTP array, so
        /// RefreshContents, RefreshAppearance and RefreshFTPFileList all need Initialize to have
        /// run first.
        /// </summary>
        private PropertyArrayPropertyPanelManager mPropertyPanelManager;
        /// <summary>
        /// These three specifiers are created on first use by the matching invoker properties and
        /// then reused.
        /// </summary>
        private IModifyingMethodSpecifier mRemoveFTPFileMethodSpecifier;
        private IModifyingMethodSpecifier mAddFTPFileMethodSpecifier;
        private IModifyingMethodSpecifier mCopyPasteFTPFileMethodSpecifier;
        private TSGroupBox tsGroupBox1;
        private TSLabel tsLabel1;
        private TSLabel tsLabel3;
        private TSLabel tsLabel4;
        private TSTextBox mFTPUserNameEdit;
        private TSTextBoxContainer mFTPUserNameEditContainer;
        private TSTextBox mFTPPasswordEdit;
        private TSTextBoxContainer mFTPPasswordEditContainer;
        private TSLabel mHostNameLabel;
        private System.ComponentModel.IContainer components;
        private PropertyPanelControlWithAssociatedDeleteButton mFiles;
        private const int ID_BROWSE_FOR_COMPUTER = 1000;
        /// <summary>
        /// Initialize refills this list in a fixed order: 0 browse, 1 delete, 2 insert, 3 copy. The
        /// designer's ImageIndex values 1, 2 and 3 and the index 0 used in GetImages depend on that
        /// order.
        /// </summary>
        private System.Windows.Forms.ImageList mImageList;
        private RemoteHostControl mRemoteHostControl;
        private PropertyPanelControlEditButton mAddButton;
        private PropertyPanelControlEditButton mRemoveButton;
        private PropertyPanelControlEditButton mCopyPasteButton;
        
        #region Custom code for NI_FTPFilesSettingsPanel - NOT PART OF GENERATED CODE ***

        public NI_FTPFilesSettingsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer-loaded images, binds the host and credential controls to step
        /// properties, then builds the grid. RootData is assigned last, after every column and
        /// binder is in place.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Load our own images here. We will share this image list with the FTPUtil class, and release it in the Dispose method.
            mImageList.Images.Clear();
            mImageList.Images.Add(TSImages.ImageList.Images[@"NI_SequenceEditor\StepSettings\ni_hostbrowse.ico"]);
            mImageList.Images.Add(TSImages.ImageList.Images["delete.ico"]);
            mImageList.Images.Add(TSImages.ImageList.Images["insert.ico"]);
            mImageList.Images.Add(TSImages.ImageList.Images[@"NI_UIControls\edit_copy.ico"]);
            // The field is static, so each panel that runs Initialize overwrites it, and row data
            // reads whichever list was stored last.
            FTPUtil.sImageList = mImageList; // so that the PropertyPanelRowData can use it for the LocalPath image.
            
            // Setup the RemoteHostControl
            mRemoteHostControl.RemoteHostExprTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteHost");
            // The ID passed here identifies the custom browse icon on the host expression box.
            mRemoteHostControl.RemoteHostExprTextBox.SetCustomIcon(@"NI_SequenceEditor\StepSettings\ni_hostbrowse.ico", ID_BROWSE_FOR_COMPUTER);

            mFTPUserNameEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("FTPUsername");
            mFTPPasswordEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("FTPPassword");
            mRemoteHostControl.SpecifyByExprCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("RemoteHostByExpr");

            // Setup the grid.
            mPropertyPanelManager = new PropertyArrayPropertyPanelManager(mFiles);

            // Associate the FilesToFTP array with the grid.
            mPropertyPanelManager.ArrayLookupString = "FilesToFTP";

            // Add the various columns to the grid.
            DragonNet.HeaderManager.Column direction = new DragonNet.HeaderManager.Column(Translator.Translate("DIRECTION"), 180, 0, true, FTPUtil.ID_DIRECTION);
            DragonNet.HeaderManager.Column overwrite = new DragonNet.HeaderManager.Column(Translator.Translate("OVERWRITE"), 70, 0, true, FTPUtil.ID_OVERWRITE);
            DragonNet.HeaderManager.Column local = new DragonNet.HeaderManager.Column(Translator.Translate("LOCAL_PATH"), 110, 50, true, FTPUtil.ID_LOCAL_PATH);
            DragonNet.HeaderManager.Column remote = new DragonNet.HeaderManager.Column(Translator.Translate("REMOTE_PATH"), 110, 50, true, FTPUtil.ID_REMOTE_PATH);
            // Each column carries an FTPUtil ID. PropertyPanelRowData and mFiles_Resize use these
            // IDs to find columns, so they do not depend on column position.
            mFiles.Columns.Add(direction);
            mFiles.Columns.Add(overwrite);
            mFiles.Columns.Add(local);
            mFiles.Columns.Add(remote);

            // Create the cell bindings to associate the column with a PropertyPanel neutral prototype
            EnumerationItem[] enumerationItems = new EnumerationItem[]
            {
                new EnumerationItem("DOWNLOAD", true),
                new EnumerationItem("UPLOAD", false),
            };

            // Translates the display names using ResourceStringCategory, which InitializeComponent
            // sets. DOWNLOAD maps to true and UPLOAD to false in the step's Download property.
            enumerationItems = EnumerationInfoHelper.Translate(enumerationItems, ResourceStringCategory);

            ComboBoxPropertyPanelCellBinder directionColumn = new ComboBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("Download"), "CHANGE_DIRECTION");
            directionColumn.ComboBoxProperties.ComboBoxItems = enumerationItems;
            BoolComboBoxPropertyPanelCellBinder overwriteColumn = new BoolComboBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("OverwriteExisting"), "CHANGE_OVERWRITE");
            // This cell has an indirect button (ElementId.FirstIndirectButton).
            // PropertyPanelRowData gives that button its image, tooltip, enabled state and click
            // behavior.
            VariableImageTextButtonPropertyPanelCellBinder localColumn = new VariableImageTextButtonPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("LocalPath"), "CHANGE_LOCAL_PATH");
            localColumn.Elements = new TIWElementArgs(0, 1, 1);
            localColumn.HighlightNonDefaultValues = false;
            TextBoxPropertyPanelCellBinder remoteColumn = new TextBoxPropertyPanelCellBinder(PropertyObjectCollectionBase.GetPropertySpecifier("RemotePath"), "CHANGE_REMOTE_PATH");
            remoteColumn.HighlightNonDefaultValues = false;

            mPropertyPanelManager.AddColumn(direction, directionColumn);
            mPropertyPanelManager.AddColumn(overwrite, overwriteColumn);
            mPropertyPanelManager.AddColumn(local, localColumn);
            mPropertyPanelManager.AddColumn(remote, remoteColumn);

            // Associate the array operation buttons to the grid.
            mFiles.DeleteButton = mRemoveButton;
            // From this point the manager asks the root data for one PropertyPanelRowData per
            // array element.
            mPropertyPanelManager.RootData = new PropertyPanelRootData(this, mPropertyPanelManager);
        }

        /// <summary>
        /// Keeps a reference to the owning panel so each row can reach the sequence file and
        /// Engine.
        /// </summary>
        private class PropertyPanelRootData : PropertyArrayRootData
        {
            private StepSettingsPanel mPanel;
            public StepSettingsPanel Panel { get { return mPanel; } }

            public PropertyPanelRootData(StepSettingsPanel panel, PropertyArrayPropertyPanelManager panelManager) : base(panelManager)
            {
                mPanel = panel;
            }

            protected override DragonNet.Data CreateRowData(IPropertyObjectAccessor rowAccessor)
            {
                // The sequence file is captured when the row is created and is later passed to the
                // file dialog.
                return new PropertyPanelRowData(mPanel.SelectedSteps.EditManager.EditContext.SequenceFile, rowAccessor, this);
            }
        }

        private class PropertyPanelRowData : PropertyArrayRowData
        {
            private SequenceFile ParentFile { get; set; }
            /// <summary>
            /// The cast assumes the parent is a PropertyPanelRootData, which holds for rows created
            /// by CreateRowData.
            /// </summary>
            private Engine Engine
            {
                get
                {
                    // We know this reverence will eventually be our NI_FTPFilesSettingsPanel panel that contains the Engine object.
                    PropertyPanelRootData rootData = (PropertyPanelRootData)GetParentData();
                    return rootData.Panel.Engine;
                }
            }

            public PropertyPanelRowData(SequenceFile parentFile, IPropertyObjectAccessor rowPropertyObjectAccessor, PropertyArrayRootData rootData) : base(rowPropertyObjectAccessor, rootData)
            {
                ParentFile = parentFile;
            }

            private object GetPropertyValue(string lookupString)
            {
                return PropertySource.GetPropertyAccessor(PropertyObjectCollectionBase.GetPropertySpecifier(lookupString)).Value;
            }

            /// <summary>
            /// The browse button is enabled only when Download has a value and the step is
            /// editable. Every other cell uses the base rules.
            /// </summary>
            public override bool GetEnabled(TIWEnabledAttributes args)
            {
                bool isReadOnly = PropertySource.EditManager.ReadOnly;
                if (args.ColumnID == FTPUtil.ID_LOCAL_PATH && args.ControlID == ElementId.FirstIndirectButton)
                {
                    // Because of this check, a click can only reach InputWindowEvent when Download
                    // is non-null, so the bool cast there does not receive null.
                    return GetPropertyValue("Download") != null && !isReadOnly;
                }
                else
                {
                    return base.GetEnabled(args);
                }
            }

            /// <summary>
            /// A browse click opens the engine's file dialog, starting at the current LocalPath and
            /// using different flags for download and upload. On OK it writes the first chosen path
            /// into the active text box. All other events go to the base class.
            /// </summary>
            public override void InputWindowEvent(TIWEvent iwEvent)
            {
                if (iwEvent.columnId == FTPUtil.ID_LOCAL_PATH && iwEvent.ctlId == ElementId.FirstIndirectButton)
                {
                    bool isDownload = (bool)GetPropertyValue("Download");
                    string[] paths;
                    string[] refs;

                    // Type.Missing fills the two ref parameters that are not used.
                    object nil = System.Type.Missing;
                    object nil2 = System.Type.Missing;

                    int optionsFlag = 4;
                    int showFlags = 4;
                    if (isDownload)
                    {
                        optionsFlag |= 256;
                    }
                    else
                    {
                        optionsFlag |= 512;
                        showFlags |= 2048;
                    }

                    string defaultPath = GetPropertyValue("LocalPath") as string;

                    bool ok = Engine.DisplayFileDialog("", "", defaultPath, out paths, out refs, optionsFlag, "",
                            showFlags, "", ParentFile, ref nil, ref nil2);

                    if (ok)
                    {
                        // Only the first returned path is used, even if the dialog returns more
                        // than one.
                        string path = paths[0];
                        // Unfortunately the property panel does not provide a way for us to grab the control, so instead we grab the active control on the input window
                        TSTextBox text = ((DragonNet.DgnUIParent) iwEvent.InputWindow).ActiveControl as TSTextBox;
                        text.SetControlValue(path);
                    }
                }
                else
                {
                    base.InputWindowEvent(iwEvent);
                }
            }

            public override void GetImages(TIWImageArgs args)
            {
                if (args.columnId == FTPUtil.ID_LOCAL_PATH && args.ctlId == ElementId.FirstIndirectButton)
                {
                    // Index 0 is the browse icon because Initialize adds it first.
                    args.ImageList = FTPUtil.sImageList;
                    args.ImageIndices.Add(0);
                }
                else
                {
                    base.GetImages(args);
                }
            }

            public override string GetStringValue(TIWValueArgs args)
            {
                // Only the tooltip of the browse button is replaced, with a string looked up in
                // the step type's resource category.
                if (args.ValueContext == ValueContext.DisplayTip && args.ColumnID == FTPUtil.ID_LOCAL_PATH && args.ControlID == ElementId.FirstIndirectButton)
                {
                    return MiscUtil.RString(Engine, "NI_FTPFILES_STEP_TYPE", "BROWSE_FOR_FILE");
                }
                else
                {
                    return base.GetStringValue(args);
                }
            }
        }
        #endregion CUSTOM CODE

        /// <summary>
        /// Appends one new element, cloned from the array's element prototype, at offset equal to
        /// the current count. For example, with 3 elements the new one goes to offset 3.
        /// </summary>
        private class AddFTPFileMethodInvoker : NationalInstruments.TestStand.SeqEdit.Support.StepMethodSpecifierBase,
            NationalInstruments.TestStand.SeqEdit.Support.IModifyingMethodSpecifier<NationalInstruments.TestStand.Interop.API.PropertyObject>
        {
            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                PropertyObject filesArray = stepObject.GetPropertyObject("FilesToFTP", 0);
                PropertyObject elementPrototype = filesArray.ArrayElementPrototype.Clone("", 671088640);
                int numElements = filesArray.GetNumElements();
                filesArray.SetPropertyObjectByOffset(numElements, 1, elementPrototype);
                return true;
            }
        }

        private class RemoveFTPFileMethodInvoker : NationalInstruments.TestStand.SeqEdit.Support.StepMethodSpecifierBase,
            NationalInstruments.TestStand.SeqEdit.Support.IModifyingMethodSpecifier<NationalInstruments.TestStand.Interop.API.PropertyObject>
        {
            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                // arguments[0] is the row index that RemoveFTPFile passes to Invoke.
                int selectedIndex = (int)arguments[0];
                PropertyObject filesArray = stepObject.GetPropertyObject("FilesToFTP", 0);
                filesArray.DeleteElements(selectedIndex, 1, 0);
                return true;
            }
        }

        /// <summary>
        /// Clones the element at arguments[0] and appends the copy at the end of the array, not
        /// next to the source. For example, copying row 1 of 3 creates row 3.
        /// </summary>
        private class CopyPasteFTPFileMethodInvoker : NationalInstruments.TestStand.SeqEdit.Support.StepMethodSpecifierBase,
            NationalInstruments.TestStand.SeqEdit.Support.IModifyingMethodSpecifier<NationalInstruments.TestStand.Interop.API.PropertyObject>
        {
            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                int selectedIndex = (int)arguments[0];
                PropertyObject filesArray = stepObject.GetPropertyObject("FilesToFTP", 0);
                PropertyObject elementPrototype = filesArray.GetPropertyObjectByOffset(selectedIndex, 0).Clone("", 671088640);
                int numElements = filesArray.GetNumElements();
                filesArray.SetPropertyObjectByOffset(numElements, 1, elementPrototype);
                return true;
            }
        }

        /// <summary>
        /// mImageList was created with the components container, so disposing components here
        /// releases it as well.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_FTPFilesSettingsPanel));
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mRemoteHostControl = new NationalInstruments.TestStand.SeqEdit.Support.RemoteHostControl();
            this.mFTPPasswordEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mFTPPasswordEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.tsLabel4 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mFTPUserNameEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mFTPUserNameEditContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mHostNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mFiles = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlWithAssociatedDeleteButton();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.mAddButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mRemoveButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mCopyPasteButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.tsGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Controls.Add(this.mRemoteHostControl);
            this.tsGroupBox1.Controls.Add(this.mFTPPasswordEditContainer);
            this.tsGroupBox1.Controls.Add(this.tsLabel4);
            this.tsGroupBox1.Controls.Add(this.mFTPUserNameEditContainer);
            this.tsGroupBox1.Controls.Add(this.tsLabel3);
            this.tsGroupBox1.Controls.Add(this.mHostNameLabel);
            this.tsGroupBox1.Location = new System.Drawing.Point(8, 1);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(272, 216);
            this.tsGroupBox1.TabIndex = 0;
            this.tsGroupBox1.TabStop = false;
            this.tsGroupBox1.Text = "REMOTE_SYSTEM_DECO_LABEL";
            // 
            // mRemoteHostControl
            // 
            this.mRemoteHostControl.BackColor = System.Drawing.Color.Transparent;
            this.mRemoteHostControl.Location = new System.Drawing.Point(4, 41);
            this.mRemoteHostControl.Name = "mRemoteHostControl";
            this.mRemoteHostControl.Size = new System.Drawing.Size(256, 52);
            this.mRemoteHostControl.TabIndex = 1;
            // 
            // mFTPPasswordEdit
            // 
            this.mFTPPasswordEdit.CommandDescription = "EDIT_FTP_PASSWORD";
            this.mFTPPasswordEdit.DisplayString = "";
            this.mFTPPasswordEdit.Location = new System.Drawing.Point(8, 181);
            this.mFTPPasswordEdit.MaxLength = 0;
            this.mFTPPasswordEdit.Name = "mFTPPasswordEdit";
            this.mFTPPasswordEdit.PasswordChar = '*';
            this.mFTPPasswordEdit.Size = new System.Drawing.Size(248, 20);
            this.mFTPPasswordEdit.TabIndex = 6;
            // 
            // mFTPPasswordEditContainer
            // 
            this.mFTPPasswordEditContainer.Location = new System.Drawing.Point(8, 181);
            this.mFTPPasswordEditContainer.Name = "mFTPPasswordEditContainer";
            this.mFTPPasswordEditContainer.Size = new System.Drawing.Size(248, 20);
            this.mFTPPasswordEditContainer.TabIndex = 6;
            this.mFTPPasswordEditContainer.ChildControl = this.mFTPPasswordEdit;
            // 
            // tsLabel4
            // 
            this.tsLabel4.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel4.Location = new System.Drawing.Point(8, 161);
            this.tsLabel4.Name = "tsLabel4";
            this.tsLabel4.Size = new System.Drawing.Size(135, 13);
            this.tsLabel4.TabIndex = 5;
            this.tsLabel4.Text = "FTP_PASSWORD_LABEL";
            // 
            // mFTPUserNameEdit
            // 
            this.mFTPUserNameEdit.CommandDescription = "EDIT_FTP_USERNAME";
            this.mFTPUserNameEdit.DisplayString = "";
            this.mFTPUserNameEdit.Location = new System.Drawing.Point(8, 133);
            this.mFTPUserNameEdit.MaxLength = 0;
            this.mFTPUserNameEdit.Name = "mFTPUserNameEdit";
            this.mFTPUserNameEdit.Size = new System.Drawing.Size(248, 20);
            this.mFTPUserNameEdit.TabIndex = 4;
            // 
            // mFTPUserNameEditContainer
            // 
            this.mFTPUserNameEditContainer.Location = new System.Drawing.Point(8, 133);
            this.mFTPUserNameEditContainer.Name = "mFTPUserNameEdit";
            this.mFTPUserNameEditContainer.Size = new System.Drawing.Size(248, 20);
            this.mFTPUserNameEditContainer.TabIndex = 4;
            this.mFTPUserNameEditContainer.ChildControl = this.mFTPUserNameEdit;
            // 
            // tsLabel3
            // 
            this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel3.Location = new System.Drawing.Point(8, 113);
            this.tsLabel3.Name = "tsLabel3";
            this.tsLabel3.Size = new System.Drawing.Size(133, 13);
            this.tsLabel3.TabIndex = 3;
            this.tsLabel3.Text = "FTP_USERNAME_LABEL";
            // 
            // mHostNameLabel
            // 
            this.mHostNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.mHostNameLabel.Location = new System.Drawing.Point(8, 25);
            this.mHostNameLabel.Name = "mHostNameLabel";
            this.mHostNameLabel.Size = new System.Drawing.Size(68, 13);
            this.mHostNameLabel.TabIndex = 0;
            this.mHostNameLabel.Text = "HOSTNAME";
            // 
            // tsLabel1
            // 
            this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
            this.tsLabel1.Location = new System.Drawing.Point(296, 9);
            this.tsLabel1.Name = "tsLabel1";
            this.tsLabel1.Size = new System.Drawing.Size(122, 13);
            this.tsLabel1.TabIndex = 1;
            this.tsLabel1.Text = "FILES_TO_FTP_LABEL";
            // 
            // mFiles
            // 
            this.mFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFiles.BackColor = System.Drawing.SystemColors.Window;
            this.mFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mFiles.Location = new System.Drawing.Point(296, 29);
            this.mFiles.Name = "mFiles";
            this.mFiles.ScrollPosition = new System.Drawing.Point(0, 0);
            this.mFiles.Size = new System.Drawing.Size(413, 188);
            this.mFiles.TabIndex = 2;
            this.mFiles.Resize += new System.EventHandler(this.mFiles_Resize);
            this.mFiles.SelectedRowChanged += new DragonNet.SelectionChangeEventHandler(this.mFiles_SelectedRowChanged);
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "ni_folder_opened.ico");
            this.mImageList.Images.SetKeyName(1, "delete.ico");
            this.mImageList.Images.SetKeyName(2, "insert.ico");
            this.mImageList.Images.SetKeyName(3, "edit_copy.ico");
            // 
            // mAddButton
            // 
            this.mAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mAddButton.CommandDescription = "ADD_FIE_TO_FTP";
            this.mAddButton.ImageIndex = 2;
            this.mAddButton.ImageList = this.mImageList;
            this.mAddButton.Location = new System.Drawing.Point(715, 29);
            this.mAddButton.Name = "mAddButton";
            this.mAddButton.PropertyPanelControl = this.mFiles;
            this.mAddButton.Size = new System.Drawing.Size(24, 24);
            this.mAddButton.TabIndex = 3;
            this.mAddButton.ToolTipText = "ADD_FIE_TO_FTP";
            this.mAddButton.UseVisualStyleBackColor = true;
            this.mAddButton.Click += new System.EventHandler(this.mAddButton_Click);
            // 
            // mRemoveButton
            // 
            this.mRemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mRemoveButton.CommandDescription = "REMOVE_FIE_TO_FTP";
            this.mRemoveButton.ImageIndex = 1;
            this.mRemoveButton.ImageList = this.mImageList;
            this.mRemoveButton.Location = new System.Drawing.Point(715, 59);
            this.mRemoveButton.Name = "mRemoveButton";
            this.mRemoveButton.PropertyPanelControl = this.mFiles;
            this.mRemoveButton.Size = new System.Drawing.Size(24, 24);
            this.mRemoveButton.TabIndex = 4;
            this.mRemoveButton.ToolTipText = "REMOVE_FIE_TO_FTP";
            this.mRemoveButton.UseVisualStyleBackColor = true;
            this.mRemoveButton.Click += new System.EventHandler(this.mRemoveButton_Click);
            // 
            // mCopyPasteButton
            // 
            this.mCopyPasteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mCopyPasteButton.CommandDescription = "COPY_AND_PASTE_FIE_TO_FTP";
            this.mCopyPasteButton.ImageIndex = 3;
            this.mCopyPasteButton.ImageList = this.mImageList;
            this.mCopyPasteButton.Location = new System.Drawing.Point(715, 89);
            this.mCopyPasteButton.Name = "mCopyPasteButton";
            this.mCopyPasteButton.PropertyPanelControl = this.mFiles;
            this.mCopyPasteButton.Size = new System.Drawing.Size(24, 24);
            this.mCopyPasteButton.TabIndex = 5;
            this.mCopyPasteButton.ToolTipText = "COPY_AND_PASTE_FIE_TO_FTP";
            this.mCopyPasteButton.UseVisualStyleBackColor = true;
            this.mCopyPasteButton.Click += new System.EventHandler(this.mCopyPasteButton_Click);
            // 
            // NI_FTPFilesSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCopyPasteButton);
            this.Controls.Add(this.mRemoveButton);
            this.Controls.Add(this.mAddButton);
            this.Controls.Add(this.mFiles);
            this.Controls.Add(this.tsLabel1);
            this.Controls.Add(this.tsGroupBox1);
            this.Name = "NI_FTPFilesSettingsPanel";
            this.ResourceStringCategory = "NI_FTPFILES_STEP_TYPE";
            this.Size = new System.Drawing.Size(750, 230);
            this.tsGroupBox1.ResumeLayout(false);
            this.tsGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Together with HelpID this implements IHelpSupport. An empty path is returned and the
        /// help ID is a fixed value.
        /// </summary>
        public string HelpFilePath
        {
            get { return string.Empty; }
        }

        public int HelpID
        {
            get { return 9204; }
        }
        /// <summary>
        /// UpdateEnable runs last because it reads the selection and CountMin after the grid has
        /// been reloaded from the FilesToFTP accessor.
        /// </summary>
        protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
        {

            mRemoteHostControl.RefreshContents((SelectedSteps.EditManager.EditContext as PropertyObject));

            mFTPUserNameEdit.RefreshControlValue();
            mFTPPasswordEdit.RefreshControlValue();

            mPropertyPanelManager.RefreshContents(SelectedSteps.GetPropertyObjectArrayAccessor("FilesToFTP", null));

            UpdateEnable();
        }

        /// <summary>
        /// Recomputes button state first and then redraws the grid.
        /// </summary>
        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            UpdateEnable();
            mPropertyPanelManager.Refresh();
        }

        /// <summary>
        /// Registers the host, credential and grid controls so that a location in the step can be
        /// navigated to the matching control.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            base.RegisterControlForGotoLocation(mRemoteHostControl.RemoteHostExprTextBox);
            base.RegisterControlForGotoLocation(mRemoteHostControl.SpecifyByExprCheckBox);
            base.RegisterControlForGotoLocation(mFTPUserNameEdit);
            base.RegisterControlForGotoLocation(mFTPPasswordEdit);
            base.RegisterControlForGotoLocation(mPropertyPanelManager);
        }

        /// <summary>
        /// Add only requires the step to be editable. Remove and copy also require a selected row
        /// whose index is below CountMin. For example, with CountMin 2, selecting row 1 enables
        /// them and selecting row 2 disables them.
        /// </summary>
        private void UpdateEnable()
        {
            bool isReadOnly = SelectedSteps.EditManager.ReadOnly;

            int countMin = SelectedSteps.GetPropertyObjectArrayAccessor("FilesToFTP").CountMin;
            bool isOneFileSelected = mFiles.SelectedRows.IsAnyRowSelected && mFiles.SelectedRows.FirstSelectedRow < countMin;

            mRemoveButton.Enabled = isOneFileSelected && !isReadOnly;
            mCopyPasteButton.Enabled = isOneFileSelected && !isReadOnly;
            mAddButton.Enabled = !isReadOnly;
        }


        private void mFiles_Resize(object sender, System.EventArgs e)
        {
            // mInitialized guards against Resize events that fire before Initialize has created
            // the columns.
            if (mInitialized)
            {
                DragonNet.HeaderManager.Column directionCol = mFiles.Columns.GetColumnById(FTPUtil.ID_DIRECTION);
                DragonNet.HeaderManager.Column localCol = mFiles.Columns.GetColumnById(FTPUtil.ID_LOCAL_PATH);
                DragonNet.HeaderManager.Column overwriteCol = mFiles.Columns.GetColumnById(FTPUtil.ID_OVERWRITE);
                DragonNet.HeaderManager.Column remoteCol = mFiles.Columns.GetColumnById(FTPUtil.ID_REMOTE_PATH);

                // The direction and overwrite columns keep their widths and the remainder is split
                // evenly between the two path columns. For example, a width of 413 gives
                // 413-180-70-4 = 159, so each path column gets 79 (integer division).
                int pathColumnsWidth = mFiles.Width - directionCol.Width - overwriteCol.Width - 4;
                // 4 numbers of border width
                int newWidth = pathColumnsWidth/2;
                localCol.Width = newWidth;
                remoteCol.Width = newWidth;
            }
        }

        private PropertyObjectFile FileObject
        {
            get { return SelectedSteps.EditManager.FileHolder.FileObject; }
        }

        /// <summary>
        /// The specifier is built once, but the invoker is requested from SelectedSteps on every
        /// access, so it targets the steps that are currently selected.
        /// </summary>
        private NationalInstruments.TestStand.SeqEdit.Support.ModifyingMethodInvoker AddFTPFileInvoker
        {
            get
            {
                if (null == mAddFTPFileMethodSpecifier)
                {
                    mAddFTPFileMethodSpecifier = new AddFTPFileMethodInvoker();
                }
                return SelectedSteps.GetModifyingMethodInvoker(mAddFTPFileMethodSpecifier);
            }
        }

        private NationalInstruments.TestStand.SeqEdit.Support.ModifyingMethodInvoker RemoveFTPFileInvoker
        {
            get
            {
                if (null == mRemoveFTPFileMethodSpecifier)
                {
                    mRemoveFTPFileMethodSpecifier = new RemoveFTPFileMethodInvoker();
                }
                return SelectedSteps.GetModifyingMethodInvoker(mRemoveFTPFileMethodSpecifier);
            }
        }

        private NationalInstruments.TestStand.SeqEdit.Support.ModifyingMethodInvoker CopyPasteFTPFileInvoker
        {
            get
            {
                if (null == mCopyPasteFTPFileMethodSpecifier)
                {
                    mCopyPasteFTPFileMethodSpecifier = new CopyPasteFTPFileMethodInvoker();
                }
                return SelectedSteps.GetModifyingMethodInvoker(mCopyPasteFTPFileMethodSpecifier);
            }
        }

        /// <summary>
        /// The new element's index equals the current count. BeforeInvoke receives that row before
        /// the array changes.
        /// </summary>
        private int AddFTPFile()
        {
            int rowToSelect = SelectedSteps.GetPropertyObjectArrayAccessor("FilesToFTP").Count;
            mAddButton.BeforeInvoke(rowToSelect);
            AddFTPFileInvoker.Invoke(mAddButton);
            return rowToSelect;
        }

        /// <summary>
        /// The selected row is deleted, and the row to select is kept in range. For example, with a
        /// count of 3, lastRowIndex is 2: selecting row 2 gives row 1 to select, while selecting
        /// row 0 keeps 0.
        /// </summary>
        private int RemoveFTPFile()
        {
            int selectedRow = mFiles.SelectedRows.FirstSelectedRow;
            int lastRowIndex = SelectedSteps.GetPropertyObjectArrayAccessor("FilesToFTP").Count - 1;

            int rowToSelect = selectedRow;
            if (rowToSelect >= lastRowIndex)
            {
                // The already displayed last valid index has no data in it, select the next to the last row (ie just remove the last row)
                rowToSelect = lastRowIndex - 1;
            }
            mRemoveButton.BeforeInvoke(rowToSelect);
            RemoveFTPFileInvoker.Invoke(mRemoveButton, selectedRow);
            return rowToSelect;
        }
        
        /// <summary>
        /// The copy is appended, so the row to select is the current count, which is the index of
        /// the new last element.
        /// </summary>
        private int CopyPasteFTPFile()
        {
            int rowToSelect = SelectedSteps.GetPropertyObjectArrayAccessor("FilesToFTP").Count;
            mCopyPasteButton.BeforeInvoke(rowToSelect);
            CopyPasteFTPFileInvoker.Invoke(mCopyPasteButton, mFiles.SelectedRows.FirstSelectedRow);
            return rowToSelect;
        }

        private void mFiles_SelectedRowChanged(object sender, DragonNet.SelectionChangedEventArgs e)
        {
            UpdateEnable();
        }

        /// <summary>
        /// The grid is refreshed first so that the new row exists before it is selected, and
        /// UpdateEnable then sees the new selection.
        /// </summary>
        private void RefreshFTPFileList(int rowToSelect)
        {
            mPropertyPanelManager.Refresh();
            mFiles.SelectSingleRow(rowToSelect);
            UpdateEnable();
        }

        /// <summary>
        /// Each button handler performs its array change and passes the resulting row index to
        /// RefreshFTPFileList.
        /// </summary>
        private void mAddButton_Click(object sender, System.EventArgs e)
        {
            RefreshFTPFileList(AddFTPFile());
        }

        private void mRemoveButton_Click(object sender, System.EventArgs e)
        {
            RefreshFTPFileList(RemoveFTPFile());
        }

        private void mCopyPasteButton_Click(object sender, System.EventArgs e)
        {
            RefreshFTPFileList(CopyPasteFTPFile());
        }
    }
}

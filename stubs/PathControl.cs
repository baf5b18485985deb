// Stand-in for the host's path control: a relative path combo box, the absolute path it resolves
// to against the current sequence file, and a browse button. It is bound to a property specifier
// like the other controls: a typed or browsed path is written into each selected step.
using System;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>The options of the path control's file dialog.</summary>
	public partial class FileDialogOptions
	{
		public string Filter { get; set; }
		public string Title { get; set; }
		public string OKButtonText { get; set; }
		public int AdditionalFlags { get; set; }
		/// <summary>The filter (1-based) the file dialog starts with.</summary>
		public int DefaultFilterIndex { get; set; }
	}

	/// <summary>The path combo box: shows the selected steps' path, or nothing when they differ.</summary>
	public partial class PathComboBox : ComboBox
	{
		public bool HasMultipleValues { get; set; }
	}

	public partial class PathControl : UserControl
	{
		readonly PropertyBinding mBinding;
		readonly PathComboBox mRelativePathComboBox = new PathComboBox { Name = "RelativePathComboBox" };
		readonly TextBox mAbsolutePathTextBox = new TextBox { Name = "AbsolutePathTextBox", ReadOnly = true };
		readonly Button mBrowseButton = new Button { Name = "BrowseButton", Text = "..." };
		readonly FileDialogOptions mFileDialogOptions = new FileDialogOptions();
		readonly ToolTip mToolTip = new ToolTip();
		bool mComboBoxReadOnly;
		bool mReadOnly;

		public PathControl()
		{
			mBinding = new PropertyBinding(this);
			mBrowseButton.Width = 24;
			mBrowseButton.Dock = DockStyle.Right;
			mRelativePathComboBox.Dock = DockStyle.Top;
			mAbsolutePathTextBox.Dock = DockStyle.Top;
			Controls.Add(mAbsolutePathTextBox);
			Controls.Add(mRelativePathComboBox);
			Controls.Add(mBrowseButton);
			mRelativePathComboBox.TextChanged += delegate { CommitPath(mRelativePathComboBox.Text); };
			mBrowseButton.Click += delegate { Browse(); };
		}

		public event EventHandler CommittedValue;

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}

		public string CommandDescription
		{
			get { return mBinding.CommandDescription; }
			set { mBinding.CommandDescription = value; }
		}

		public bool HighlightNonDefaultValues { get; set; }
		public string MRULookupString { get; set; }
		public bool UseProcessModelMRUList { get; set; }
		public bool EnableErrorProvider { get; set; }
		public Control Label { get; set; }
		public SequenceFile CurrentSequenceFile { get; set; }
		/// <summary>The path is a command (the host browses for programs).</summary>
		public bool IsCommand { get; set; }

		public bool ReadOnly
		{
			get { return mReadOnly; }
			set
			{
				mReadOnly = value;
				mRelativePathComboBox.Enabled = !value;
				mBrowseButton.Enabled = !value;
			}
		}

		/// <summary>When true the path can only be chosen by browsing.</summary>
		public bool ComboBoxReadOnly
		{
			get { return mComboBoxReadOnly; }
			set
			{
				mComboBoxReadOnly = value;
				mRelativePathComboBox.DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		/// <summary>The path as the step holds it.</summary>
		public string RelativePath
		{
			get { return mRelativePathComboBox.Text; }
			set { mRelativePathComboBox.Text = value ?? ""; }
		}

		public PathComboBox RelativePathComboBox
		{
			get { return mRelativePathComboBox; }
		}

		/// <summary>The path resolved against the folder of the current sequence file.</summary>
		public TextBox AbsolutePathTextBox
		{
			get { return mAbsolutePathTextBox; }
		}

		public FileDialogOptions FileDialogOptions
		{
			get { return mFileDialogOptions; }
		}

		public string BrowseButtonToolTip
		{
			get { return mToolTip.GetToolTip(mBrowseButton); }
			set { mToolTip.SetToolTip(mBrowseButton, value); }
		}

		/// <summary>The control's label shows and hides with it.</summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (Label != null)
				Label.Visible = value;
		}

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() =>
			{
				mRelativePathComboBox.HasMultipleValues = value == null && PropertySpecifier != null;
				RelativePath = value == null ? "" : Convert.ToString(value);
				mAbsolutePathTextBox.Text = AbsolutePath(RelativePath);
			});
		}

		string AbsolutePath(string path)
		{
			string file = CurrentSequenceFile == null ? "" : CurrentSequenceFile.Path;
			if (path.Length == 0 || path.Contains("://") || Path.IsPathRooted(path) || string.IsNullOrEmpty(file))
				return path;
			return Path.Combine(Path.GetDirectoryName(file), path);
		}

		void CommitPath(string path)
		{
			if (mBinding.Commit(path))
				mBinding.AfterCommit(CommittedValue);
		}

		/// <summary>Shows the file dialog and writes the chosen path into the steps.</summary>
		void Browse()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.InitialDirectory = Environment.CurrentDirectory;
				dialog.Title = mFileDialogOptions.Title ?? "";
				dialog.CheckFileExists = false;
				if (!string.IsNullOrEmpty(mFileDialogOptions.Filter))
					dialog.Filter = mFileDialogOptions.Filter.TrimEnd('|');
				if (dialog.ShowDialog(this) == DialogResult.OK)
					RelativePath = dialog.FileName;
			}
		}
	}
}

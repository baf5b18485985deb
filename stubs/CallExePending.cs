// Stand-in for the host: parts of types that other stand-in files own, with only what the Call
// Executable panels and src/PelteTo.cs call, until the owners' parts land.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class ExpressionWrapper
	{
		/// <summary>The text between the quotes of a string literal, still escaped.</summary>
		public string GetStringConstant()
		{
			string text = Text.Trim();
			return text.Substring(1, text.Length - 2);
		}

		public string GetStringConstant(int options)
		{
			return GetStringConstant();
		}
	}

	public partial class TSErrorProvider
	{
		public TSErrorProvider() { }
		public TSErrorProvider(IContainer container) : base(container) { }
		public int BlinkingRate { get; set; }
		public string ControlName { get; set; }
	}

	public partial class PathControl : UserControl
	{
		readonly TextBox mText = new TextBox();
		readonly PropertyBinding mBinding;

		public PathControl()
		{
			mBinding = new PropertyBinding(this);
			mText.Dock = DockStyle.Top;
			mText.TextChanged += delegate
			{
				if (mBinding.Commit(mText.Text))
					mBinding.AfterCommit(null);
			};
			Controls.Add(mText);
			AbsolutePathTextBox = new TextBox();
		}

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}
		public string CommandDescription { get; set; }
		public bool EnableErrorProvider { get; set; }
		public bool HighlightNonDefaultValues { get; set; }
		public Control Label { get; set; }
		public string MRULookupString { get; set; }
		public bool UseProcessModelMRUList { get; set; }
		public bool ComboBoxReadOnly { get; set; }
		public bool ReadOnly { get; set; }
		public bool IsCommand { get; set; }
		public string BrowseButtonToolTip { get; set; }
		public SequenceFile CurrentSequenceFile { get; set; }
		public TextBox AbsolutePathTextBox { get; private set; }
		public FileDialogOptionsClass FileDialogOptions { get; } = new FileDialogOptionsClass();

		public string RelativePath
		{
			get { return mText.Text; }
			set { mText.Text = value; }
		}

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() => mText.Text = Convert.ToString(value));
		}

		public class FileDialogOptionsClass
		{
			public string Filter { get; set; }
			public int DefaultFilterIndex { get; set; }
			public string Title { get; set; }
			public string OKButtonText { get; set; }
			public int AdditionalFlags { get; set; }
		}
	}
}

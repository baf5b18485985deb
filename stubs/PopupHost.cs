// Stand-in for the host's engine, support library and controls as the Message Popup panels call
// them: edits grouped between BeginEdit and EndEdit, the host's file dialog options, binary
// values, error messages, goto registration by lookup string, the error provider's designer
// settings, and what the expression and combo boxes tell of the selected steps' values.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	[Flags]
	public enum tagTSFileDialogCtrlOption
	{
		tsOpenFileMustExist = 0x1000, tsPathMustExist = 0x800, tsHideReadonlyCheckbox = 0x4,
	}

	[Flags]
	public enum tagTSFileDialogOption
	{
		tsOmitAutoExtension = 0x1,
	}

	public partial class PropertyObject
	{
		/// <summary>Sets binary data: the stand-in keeps the bytes as the property's value.</summary>
		public void SetValBinary(string lookupString, PropertyOptions options, byte[] newValue)
		{
			Lookup(lookupString).Value = newValue;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class EditManager
	{
		/// <summary>True when the file may be edited (the stand-in asks nobody).</summary>
		public bool ConfirmIsEditable()
		{
			return !ReadOnly;
		}

		/// <summary>Starts one edit of several changes; false when the file is read-only.</summary>
		public bool BeginEdit(object undoControl)
		{
			return !ReadOnly;
		}

		/// <summary>Ends the edit: each change of it was kept for undo as it was made.</summary>
		public void EndEdit()
		{
		}
	}

	public partial class StepSettingsPanel
	{
		/// <summary>Registers a control as the goto target of a property of the step while canGoto says so.</summary>
		protected void RegisterControlForGotoLocation(string lookupString, PropertyObjectElements element, Control control, PropertyLocationTable.BoolDelegate canGoto)
		{
			RegisterControlForGotoLocation(control, canGoto);
		}
	}

	public partial class TSErrorProvider
	{
		public string CommandDescription { get; set; }
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	/// <summary>An expression box is named as the source of an edit for undo.</summary>
	public partial class AxExpressionEdit : IUndoControl
	{
		/// <summary>The text the box shows.</summary>
		public string DisplayText
		{
			get { return mTextBox.Text; }
		}
	}
}

namespace NationalInstruments.TestStand.Interop.Controls.Ax
{
	public partial class AxTSComboBox
	{
		/// <summary>True when the selected steps hold different values.</summary>
		public bool HasMultipleValues
		{
			get { return mBinding.PropertySpecifier != null && mBinding.GetValue() == null; }
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class MiscUtil
	{
		public static void DisplayErrorMessage(Engine engine, string title, string message)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

	}
}

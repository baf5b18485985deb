// Stand-in for the host's UI control library: the value types and error check options of its
// expression edit control. The stand-in stores them; it checks no expression.
namespace NationalInstruments.TestStand.Interop.UI
{
	[System.Flags]
	public enum ErrorCheck
	{
		BoolAllowNone = 0x1,
		Compile = 0x2,
		ECCheckRequiredTypes = 0x4,
		ERRCHECK_NON_NULL = 0x8,
		ERROR_CHK_BROKEN_OR_VALUE = 0x10,
		ErrorCheckAlways = 0x20,
		ErrorCheckBackground = 0x40,
		ErrorCheckSyntax = 0x80,
		ErrorCheck_Abort = 0x100,
		ErrorCheck_Generic = 0x200,
		ErrorCheck_ResultMustNotBeError = 0x400,
		ErrorCheck_ValidEval = 0x800,
		ErrorOnly = 0x1000,
		EvaluateAndCheckType = 0x2000,
		InvalidRuntimeToken = 0x4000,
		OnKillFocus = 0x8000,
		RequireObject = 0x10000,
		RequireValid = 0x20000,
		SynchronousOnValid = 0x40000,
		TestStandSyntax = 0x80000,
		TypeCheck = 0x100000,
		Warn = 0x200000,
		WarningCheck = 0x400000,
		ecOnLostFocus = 0x800000,
		kCheckMustBeVariable = 0x1000000,
		kErrorCheckManual = 0x2000000,
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public partial class AxExpressionEdit
	{
		public NationalInstruments.TestStand.Interop.UI.ErrorCheck ErrorCheck { get; set; }
	}
}

namespace NationalInstruments.TestStand.Interop.API
{
	[System.Flags]
	public enum PropertyValueTypeFlags
	{
		PropValTypeFlag_Number = 0x1, PropValTypeFlag_String = 0x2, PropValTypeFlag_Boolean = 0x4,
		PropValTypeFlag_Reference = 0x8,
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>Value types an expression box may require.</summary>
	public enum eValueType
	{
		Number = 0x1,
	}
}

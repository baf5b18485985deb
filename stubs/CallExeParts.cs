// Stand-in for the host's sequence editor support library: members of types that other stand-in
// files own (expression wrapper, error provider) that only the Call Executable
// panels call.
using System.ComponentModel;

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
}

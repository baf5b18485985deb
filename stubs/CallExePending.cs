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

	public partial class PathControl
	{
		/// <summary>The path is a command (the host browses for programs).</summary>
		public bool IsCommand { get; set; }
	}

	public partial class FileDialogOptions
	{
		/// <summary>The filter (1-based) the file dialog starts with.</summary>
		public int DefaultFilterIndex { get; set; }
	}
}

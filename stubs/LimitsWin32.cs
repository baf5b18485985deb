// Stand-in for the host's window helpers and shared image list that the limit test panels use:
// the screen rectangle of a window (found through the WinForms control of the handle) and the
// images of the editor's buttons (an empty image list: the stand-in has no icon files).
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Win32Interop
{
	public partial struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;

		public Point Center
		{
			get { return new Point((left + right) / 2, (top + bottom) / 2); }
		}
	}

	public static partial class WindowsFunction
	{
		/// <summary>The screen rectangle of the window of a WinForms control.</summary>
		public static bool GetWindowRect(HandleRef window, out RECT rect)
		{
			rect = new RECT();
			Control control = Control.FromHandle(window.Handle);
			if (control == null)
				return false;
			Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
			rect.left = bounds.Left;
			rect.top = bounds.Top;
			rect.right = bounds.Right;
			rect.bottom = bounds.Bottom;
			return true;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public static partial class TSImages
	{
		static readonly ImageList sImageList = new ImageList();

		/// <summary>The editor's images by file name key.</summary>
		public static ImageList ImageList
		{
			get { return sImageList; }
		}
	}
}

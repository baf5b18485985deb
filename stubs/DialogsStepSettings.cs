// Stand-in for the host's dialog that shows one step settings panel for a step's Edit substep,
// with the host's image list, help ids and text rendering set-up that the Edit substeps call.
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>
	/// Shows a panel for the context's step modally with OK and Cancel. EditStep gives back the
	/// change count plus the changes made in the dialog on OK; on Cancel it undoes those changes
	/// and gives back the change count unchanged.
	/// </summary>
	public partial class SimpleStepSettingsPanelDialog : Form
	{
		public enum AllowedSizing
		{
			HorizontalAndVertical,
		}

		readonly SequenceContext mContext;
		readonly int mChangeCount;
		readonly Action<DialogResult> mDialogAction;
		readonly EditManager mEditManager;
		readonly StepSettingsPanel mPanel;

		public SimpleStepSettingsPanelDialog(SequenceContext context, bool readOnly, int changeCount, string title,
			StepSettingsPanel panel, AllowedSizing allowedSizing, TSHelpManager.HelpIDs helpID, string helpFilePath,
			Action<DialogResult> dialogAction)
		{
			mContext = context;
			mChangeCount = changeCount;
			mDialogAction = dialogAction;
			mEditManager = new EditManager(context) { ReadOnly = readOnly };
			mPanel = panel;
			Text = title;
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterScreen;

			Button okButton = new Button { Name = "mOKButton", Text = "OK", DialogResult = DialogResult.OK };
			Button cancelButton = new Button { Name = "mCancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;

			Size panelSize = new Size(Math.Max(panel.Width, panel.AutoScrollMinSize.Width + panel.Padding.Horizontal),
				Math.Max(panel.Height, panel.AutoScrollMinSize.Height + panel.Padding.Vertical));
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
			Controls.Add(buttons);
			ClientSize = new Size(Math.Max(panelSize.Width, 300), panelSize.Height + buttons.Height);
		}

		/// <summary>Shows the dialog modally and gives back the change count.</summary>
		public int EditStep()
		{
			mPanel.ConnectToHost(mContext.Engine, new StepCollection(mEditManager, mContext.Step));
			DialogResult result = ShowDialog();
			if (mDialogAction != null)
				mDialogAction(result);
			if (result == DialogResult.OK)
				return mChangeCount + mEditManager.ChangeCount;
			while (mEditManager.UndoStack.Count > 0)
				mEditManager.Undo();
			return mChangeCount;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>The host's image lists: the stand-in's images need no engine to load from.</summary>
	public static partial class TSImages
	{
		public static void Initialize(Engine engine)
		{
		}
	}
}

namespace NationalInstruments.TestStand.TSUtils
{
	public static partial class TSHelpManager
	{
		/// <summary>Help topic ids of the dialogs, the same as their panels' HelpID.</summary>
		public enum HelpIDs
		{
			CreateSessionStepSettingsPanel = 9720,
			CloseSessionStepSettingsPanel = 9721,
			ApplyConfigurationStepSettingsPanel = 9722,
		}
	}

	public static partial class MiscUtil
	{
		/// <summary>The host's switch to GDI text rendering: the stand-in's controls render with GDI already.</summary>
		public static void InitializeApplicationToUseGDITextRendering()
		{
		}
	}
}

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class Step
	{
		/// <summary>True when the step is to be edited read-only.</summary>
		public bool EditAsReadOnly { get; set; }
	}
}

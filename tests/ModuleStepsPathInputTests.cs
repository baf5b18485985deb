/*
 * Exercises the Check System Status, Deploy Library, Run VI Asynchronously and Path Input step
 * panels, plus the Path Input post substep. Panel tests set controls and read the step back. The
 * runtime tests instead build a StepHost through PathInput, which fills both the step and its
 * context, then run the post substep and read the path it writes into Locals.FilePath.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Example;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using Xunit;

namespace Tests
{
	public class ModuleStepsPathInputTests
	{
		[Fact]
		public void CheckSystemStatusSettingsLandInTheStep()
		{
			PanelTest test = new PanelTest("Check System Status", "NI_LV_CheckSystemStatusTabInfo");
			TSExprTextBox host = test.Find<TSExprTextBox>("mHostNameExprEdit");
			host.Text = "rig7";
			// The button with id 1000 is visible while the host name is a literal and is hidden
			// once the host is taken by expression.
			Assert.True(host.Buttons.GetItem(1000, SpecifyExpressionEditButton.Standard).Visible);
			test.Find<TSCheckBox>("mHostByExprCheckBox").Checked = true;
			Assert.False(host.Buttons.GetItem(1000, SpecifyExpressionEditButton.Standard).Visible);
			test.Find<TSTextBox>("mPortNumberEdit").Text = "3400";
			test.Find<TSTextBox>("mTimeoutEdit").Text = "5000";
			test.Find<TSExprTextBox>("mServerReadyExprEdit").Text = "Locals.Ready";

			Step step = test.Host.Step;
			Assert.Equal("rig7", step.GetValString("RemoteHost", 0));
			Assert.True(step.GetValBoolean("RemoteHostByExpr", 0));
			Assert.Equal(3400, step.GetValNumber("PortNumber", 0));
			Assert.Equal(5000, step.GetValNumber("Timeout", 0));
			Assert.Equal("Locals.Ready", step.GetValString("ServerCheckExpr", 0));
		}

		[Fact]
		public void DeployLibraryPathExpressionAndOperationLandInTheStep()
		{
			PanelTest test = new PanelTest("Deploy Library", "NI_LV_DeployLibraryTabInfo");
			test.Find<TSRadioButton>("mUndeployRadioButton").Checked = true;
			PathControl path = test.Find<PathControl>("mPathControl");
			// The path control takes a raw path, but the step stores it as a quoted string
			// expression with each backslash doubled, while the control keeps showing the raw
			// form.
			path.RelativePath = @"C:\Libs\My.lvlib";
			// Choosing the undeploy radio button stores operation 1.
			Assert.Equal(1, test.Host.Step.GetValNumber("Operation", 0));
			Assert.Equal("\"C:\\\\Libs\\\\My.lvlib\"", test.Host.Step.GetValString("Libraries[0].LibraryPath", 0));
			Assert.Equal(@"C:\Libs\My.lvlib", path.RelativePath);

			// Switching to by-expression swaps the path control for the expression box, whose text
			// is then stored verbatim with the by-expression flag set.
			test.Find<TSCheckBox>("mByExprCheckBox").Checked = true;
			TSExprTextBox expr = test.Find<TSExprTextBox>("mPathExpr");
			Assert.True(expr.Visible && !path.Visible);
			expr.Text = "FileGlobals.LibDir + \"My.lvlib\"";
			Assert.True(test.Host.Step.GetValBoolean("Libraries[0].LibraryPathByExpr", 0));
			Assert.Equal("FileGlobals.LibDir + \"My.lvlib\"", test.Host.Step.GetValString("Libraries[0].LibraryPath", 0));
		}

		[Fact]
		public void RunVIAsynchronouslyRemoteSettingsLandInTheStep()
		{
			PanelTest test = new PanelTest("Run VI Asynchronously", "NI_LV_RunVIAsynchronouslyTabInfo");
			test.Find<TSExprTextBox>("mHostNameExprEdit").Text = "rig";
			test.Find<TSTextBox>("mPortNumberEdit").Text = "3400";
			test.Find<TSTextBox>("mTimeoutEdit").Text = "5000";
			test.Find<TSRadioButton>("mUseContextOfNewThreadRadioButton").Checked = true;

			Step step = test.Host.Step;
			Assert.Equal("rig", step.GetValString("RemoteHost", 0));
			Assert.Equal(3400, step.GetValNumber("PortNumber", 0));
			Assert.Equal(5000, step.GetValNumber("Timeout", 0));
			// Host, port and timeout are also joined with '|', in that order, into the VI call's
			// remote host.
			Assert.Equal("rig|3400|5000", step.GetValString("VIModule.ViCall.RemoteHost", 0));
			Assert.True(step.GetValBoolean("VIModule.Attributes.UseContextOfNewThread", 0));
		}

		[Fact]
		public void RunVIAsynchronouslyVIIsSpecifiedThroughItsButton()
		{
			PanelTest test = new PanelTest("Run VI Asynchronously", "NI_LV_RunVIAsynchronouslyTabInfo");
			// ModalDialog.Answer clicks the specify button while the responder looks for an open
			// form that holds a control named Value; it fills that control and presses OK, and it
			// skips forms without one.
			ModalDialog.Answer(test.Find<TSButton>("mSpecifyVIButton").PerformClick, delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					Control[] value = form.Controls.Find("Value", true);
					if (value.Length == 0)
						continue;
					value[0].Text = "/vis/Acquire.vi";
					((Button)form.Controls.Find("OK", true)[0]).PerformClick();
					return true;
				}
				return false;
			});

			// The step keeps the full path, while the panel's text box shows only the file name.
			Assert.Equal("/vis/Acquire.vi", test.Host.Step.GetValString("VIModule.VIPath", 0));
			Assert.Equal("Acquire.vi", test.Find<TSTextBox>("mVIPathTextBox").Text);
			Assert.Equal(3, test.Host.Sequence.GetNumSteps());
		}

		[Fact]
		public void PathInputSettingsLandInTheStep()
		{
			PanelTest test = new PanelTest("Path Input", "NI_PathInputTabInfo");
			test.Find<TSCheckBox>("IsDirectory").Checked = true;
			test.Find<TSTextBox>("Path").Text = "/data/logs";
			test.Find<TSTextBox>("FileNameExpr").Text = "\"log.csv\"";
			test.Find<TSTextBox>("PathVariableExpr").Text = "Locals.LogPath";

			Step step = test.Host.Step;
			Assert.True(step.GetValBoolean("IsDirectory", 0));
			Assert.Equal("/data/logs", step.GetValString("Path", 0));
			Assert.Equal("\"log.csv\"", step.GetValString("FileNameExpr", 0));
			Assert.Equal("Locals.LogPath", step.GetValString("PathVariableExpr", 0));
		}

		/// <summary>
		/// Builds a Path Input step whose post substep writes into Locals.FilePath, with
		/// Locals.Serial set to SN7 for file name expressions and the sequence file path set to
		/// seqs/line1/test.seq; Path.Combine builds that path the same way the asserts build their
		/// expected values, so the separators match.
		/// </summary>
		static StepHost PathInput(bool isDirectory, bool useCurrentFile, string path, string fileNameExpr)
		{
			StepHost host = new StepHost("Path Input");
			host.Step.SetValBoolean("IsDirectory", 0, isDirectory);
			host.Step.SetValBoolean("UseCurrentFile", 0, useCurrentFile);
			host.Step.SetValString("Path", 0, path);
			host.Step.SetValString("FileNameExpr", 0, fileNameExpr);
			host.Step.SetValString("PathVariableExpr", 0, "Locals.FilePath");
			// InsertIfMissing creates the locals in the context before the substep reads or writes
			// them.
			host.Context.SetValString("Locals.FilePath", PropertyOptions.PropOption_InsertIfMissing, "");
			host.Context.SetValString("Locals.Serial", PropertyOptions.PropOption_InsertIfMissing, "SN7");
			host.Set("SequenceFile.Path=" + Path.Combine(Path.Combine("seqs", "line1"), "test.seq"));
			return host;
		}

		[Fact]
		public void PostStepWritesThePathAsGiven()
		{
			StepHost host = PathInput(false, false, "data/in.csv", "");
			host.RunSubstep("post");
			Assert.Equal("data/in.csv", host.Context.GetValString("Locals.FilePath", 0));
		}

		[Fact]
		public void PostStepWritesTheCurrentFileOrItsFolderJoinedWithTheFileName()
		{
			StepHost host = PathInput(false, true, "unused", "");
			host.RunSubstep("post");
			// Outside directory mode, UseCurrentFile ignores Path and writes the sequence file's
			// own path.
			Assert.Equal(Path.Combine(Path.Combine("seqs", "line1"), "test.seq"), host.Context.GetValString("Locals.FilePath", 0));

			// In directory mode, UseCurrentFile takes the sequence file's folder and appends the
			// evaluated name: Locals.Serial + ".csv" gives SN7.csv, so the result is
			// seqs/line1/SN7.csv.
			host = PathInput(true, true, "unused", "Locals.Serial + \".csv\"");
			host.RunSubstep("post");
			Assert.Equal(Path.Combine(Path.Combine("seqs", "line1"), "SN7.csv"), host.Context.GetValString("Locals.FilePath", 0));
		}

		[Fact]
		public void PostStepInDirectoryModeAppendsTheEvaluatedFileName()
		{
			StepHost host = PathInput(true, false, "data", "Locals.Serial + \".csv\"");
			host.RunSubstep("post");
			// The path data joined with the evaluated SN7.csv gives data/SN7.csv with the native
			// separator.
			Assert.Equal(Path.Combine("data", "SN7.csv"), host.Context.GetValString("Locals.FilePath", 0));
		}

		[Fact]
		public void PostStepRejectsAFileNameThatIsNotAString()
		{
			StepHost host = PathInput(true, false, "data", "42");
			// The substep's error reaches the caller wrapped in a TargetInvocationException, so
			// the message is checked on the inner exception.
			TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => host.RunSubstep("post"));
			Assert.Contains("EXPECTED STRING", error.InnerException.Message);
			// The failed substep leaves Locals.FilePath at the empty string that PathInput put
			// there.
			Assert.Equal("", host.Context.GetValString("Locals.FilePath", 0));
		}
	}
}

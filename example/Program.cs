// The host's part: Example.exe <step type> [--edit | --post]
// Opens the step type's settings panels in one window; when the window closes, prints every
// property of the step. --edit / --post run the type's Edit or Post substep on the step instead
// and print the result and the step.
using System;
using System.Windows.Forms;

namespace Example
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: Example.exe <step type> [--edit | --post]");
				Console.Error.WriteLine("step types: " + string.Join(", ", NationalInstruments.TestStand.Interop.API.StepTypeDefinition.Names));
				return 2;
			}
			Application.EnableVisualStyles();
			StepHost host = new StepHost(args[0]);
			if (args.Length > 1)
			{
				object result = host.RunSubstep(args[1].TrimStart('-'));
				Console.WriteLine(args[1].TrimStart('-') + " substep returned: " + result);
			}
			else
				Application.Run(host.CreateWindow());
			Console.WriteLine("Step \"" + host.Step.Name + "\" of type " + host.Definition.Name + ":");
			Console.Write(StepHost.Dump(host.Step));
			return 0;
		}
	}
}

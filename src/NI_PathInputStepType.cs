/*
 * Runs after the step to compute a path and write it into a variable the step names by expression.
 * The base path is either the running sequence file's path or the step's Path string. When
 * IsDirectory is set, a file name from FileNameExpr is appended to that base.
 */
using System;
using System.IO;
using NationalInstruments.TestStand.Interop.API;
using TestStandInterop = NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class NI_PathInputStepType
    {
        public static void PostStep(SequenceContext context)
        {
            PropertyObject properties = context.Step.AsPropertyObject();
            Boolean isDirectory = properties.GetValBoolean("IsDirectory", 0);
            Boolean useCurrentFile = properties.GetValBoolean("UseCurrentFile", 0);
            String path;
            if (useCurrentFile)
            {
                path = context.SequenceFile.Path;
                if (isDirectory)
                {
                    // With IsDirectory set, the sequence file's folder is used as the base instead
                    // of the file itself.
                    path = Path.GetDirectoryName(path);
                }
            }
            else
            {
                path = properties.GetValString("Path", 0);
            }
            if (isDirectory)
            {
                TestStandInterop.Expression fileNameExpr = context.Engine.NewExpression();
                fileNameExpr.Text = properties.GetValString("FileNameExpr", 0);
                PropertyObject newNameProp = fileNameExpr.Evaluate(context.AsPropertyObject(), 0);
                // Bit 1 of the result's value type must be set, or the result is rejected as not a
                // string.
                if (newNameProp != null && ((int)newNameProp.Type.ValueType & 1) == 0)
                {
                    throw new Exception("EXPECTED STRING, FOUND " + newNameProp.Type);
                }
                // The evaluated name is joined to either base path, whether it came from the
                // sequence file or from Path.
                path = Path.Combine(path, newNameProp.GetValString("", 0));
            }
            TestStandInterop.Expression expr = context.Engine.NewExpression();
            expr.Text = properties.GetValString("PathVariableExpr", 0);
            // Evaluating PathVariableExpr yields the target property itself, so the next line
            // writes the path into that variable.
            PropertyObject pathVariable = expr.Evaluate(context.AsPropertyObject(), 0);
            pathVariable.SetValString("", 0, path);
        }
    }
}

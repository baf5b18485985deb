/*
 * Exposes the BackColor number under a given lookup base as an undoable, editable step property.
 * Reads and undo restores go straight to the step's property object. A set only fills in the
 * system control color when the stored value is still the -1 placeholder.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using System.Drawing;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class BackColorSpecifier : StepPropertySpecifier, IPropertySpecifier
    {
        private string mLookupStringBase;

        public BackColorSpecifier(string lookupStringBase)
            : base(lookupStringBase + ".BackColor")
        {
            mLookupStringBase = lookupStringBase;
        }

        #region IPropertySpecifier Members

        public object GetValue(object stepObject)
        {
            return GetStep(stepObject).AsPropertyObject().GetValNumber(mLookupStringBase + ".BackColor", 0);
        }

        public object GetDefaultValue(object stepObject)
        {
            // -1 means that it will be filled in later.
            return (double)-1;
        }

        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }

        public void SetValue(object stepObject, object newValue)
        {
            // A set leaves any real color untouched: it replaces only the -1 placeholder returned
            // by GetDefaultValue, using the control color converted by ColorToInt.
            if ((double)GetValue(stepObject) == -1)
            {
                GetStep(stepObject).AsPropertyObject().SetValNumber(mLookupStringBase + ".BackColor", 0, MessageBoxToolbox.ColorToInt(SystemColors.Control));
            }
        }

        public object GetStateForUndo(object stepObject)
        {
            return GetValue(stepObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            // The state is the boxed double produced by GetValue, so the cast back is exact.
            GetStep(stepObject).AsPropertyObject().SetValNumber(mLookupStringBase + ".BackColor", 0, ((double)stateObject));
        }

        #endregion

    }
}

/*
 * Exposes a step's numeric ButtonLocation property through the StepPropertySpecifier and
 * IPropertySpecifier members, reading and writing it on the step's property object. Writing a new
 * location can also clear ButtonAlignment, so undo support snapshots both numbers in a
 * ButtonLocationState and writes both back on restore.
 */
namespace NationalInstruments.TestStand.StepTypeControls
{
    internal class ButtonLocationPropertySpecifier : NationalInstruments.TestStand.SeqEdit.Support.StepPropertySpecifier, NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier
    {
        public ButtonLocationPropertySpecifier() : base("ButtonLocation", new string[0])
        {
        }
        public object GetValue(object stepObject)
        {
            return base.GetStep(stepObject).AsPropertyObject().GetValNumber("ButtonLocation", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions);
        }
        public object GetDefaultValue(object stepObject)
        {
            // The default is a boxed double 0, the same numeric type that GetValue returns.
            return (System.Double)0;
        }
        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }
        public void SetValue(System.Object stepObject, System.Object newValue)
        {
            // Both values are read before any write, so the checks below compare against the state
            // before the change. newValue must be a boxed double, because unboxing any other type
            // throws InvalidCastException.
            System.Double oldLocation = base.GetStep(stepObject).AsPropertyObject().GetValNumber("ButtonLocation", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions);
            System.Double oldAlignment = base.GetStep(stepObject).AsPropertyObject().GetValNumber("ButtonAlignment", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions);
            if (oldAlignment != 0 && oldLocation != (System.Double)newValue)
            {
                // Locations 0 and 2 form one group and 1 and 3 another, and moving across groups
                // resets alignment to 0. For example, old location 0 with alignment 2 set to 1
                // gives alignment 0, while 0 to 2 keeps alignment 2. Values outside 0–3 never
                // reset it.
                if (((oldLocation == 0 || oldLocation == 2) && ((System.Double)newValue == 1 || (System.Double)newValue == 3)) ||
                    ((oldLocation == 1 || oldLocation == 3) && ((System.Double)newValue == 0 || (System.Double)newValue == 2)))
                {
                    base.GetStep(stepObject).AsPropertyObject().SetValNumber("ButtonAlignment", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions, (System.Double)0);
                }
            }
            base.GetStep(stepObject).AsPropertyObject().SetValNumber("ButtonLocation", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions, (System.Double)newValue);
        }
        public object GetStateForUndo(object stepObject)
        {
            // Alignment is captured along with location because SetValue may have zeroed it, and
            // restoring location alone would lose the earlier alignment.
            return new ButtonLocationState(
                base.GetStep(stepObject).AsPropertyObject().GetValNumber("ButtonLocation", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions),
                base.GetStep(stepObject).AsPropertyObject().GetValNumber("ButtonAlignment", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions));
        }

        public void RestoreStateForUndo(System.Object stepObject, System.Object stateObject)
        {
            // stateObject must be a ButtonLocationState from GetStateForUndo, or the cast throws.
            ButtonLocationState state = (ButtonLocationState)stateObject;
            base.GetStep(stepObject).AsPropertyObject().SetValNumber("ButtonLocation", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions, (System.Double)state.location);
            base.GetStep(stepObject).AsPropertyObject().SetValNumber("ButtonAlignment", NationalInstruments.TestStand.Interop.API.PropOption.PropOption_NoOptions, (System.Double)state.alignment);
        }

        public struct ButtonLocationState
        {
            public ButtonLocationState(double location, double alignment)
            {
                this.location = location;
                this.alignment = alignment;
            }
            public double location;
            public double alignment;
        }
    }
}

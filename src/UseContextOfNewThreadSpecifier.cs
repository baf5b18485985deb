/*
 * Holds five property specifiers that the step editor uses to read, write, undo and check
 * editability of step properties. The host, port and timeout specifiers each write their own step
 * property, then rebuild a composite "host|port|timeout" string in VIModule.ViCall.RemoteHost,
 * clearing it while the host is empty. The host-by-expression specifier mirrors one boolean into
 * both the step and the ViCall. The new-thread-context specifier keeps its boolean as an attribute
 * of the VIModule property, inserting it on first write. The first four specifiers undo by
 * replaying the saved value through SetValue, so a restore also rebuilds the composite string.
 */
using System;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.StepTypeControls
{
    #region HostNamePropertySpecifier

    /// <summary>
    /// Provides access to the HostName property of an ViCall.
    /// </summary>
    public class HostNamePropertySpecifier : SeqEdit.Support.StepPropertySpecifier, SeqEdit.Support.IPropertySpecifier
    {
        /// <summary>
        /// Binds this specifier to the step's "RemoteHost" property and passes an empty name array
        /// to the base.
        /// </summary>
        public HostNamePropertySpecifier()
            : base("RemoteHost", new string[] { })
        { }

        #region IPropertySpecifier Members

        public object GetValue(object stepObject)
        {
            PropertyObject step = stepObject as PropertyObject;
            // Returns the host text as stored on the step, not the host segment of the composite
            // ViCall string.
            return step.GetValString("RemoteHost", 0);
        }

        /// <summary>
        /// The step property is written first because the composite string built below is derived
        /// from it and from the stored port and timeout.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            PropertyObject step = stepObject as PropertyObject;
            string host = (string)newValue;

            step.SetValString("RemoteHost", 0, host);

            // An empty host clears the ViCall composite, while port and timeout stay in their own
            // step properties for later use.
            if (host.Length == 0)
            {
                step.SetValString("VIModule.ViCall.RemoteHost", 0, "");
                return;
            }

            string remoteHost = step.GetValString("VIModule.ViCall.RemoteHost", 0);
            if (remoteHost.Length == 0)
            {
                // With no composite yet, it is built from the stored numbers; host "pc1", port
                // 3363 and timeout 60000 give "pc1|3363|60000".
                string portString = NationalInstruments.TestStand.TSUtils.MiscUtil.IntToString((int)step.GetValNumber("PortNumber", 0), false);
                string timeoutString = NationalInstruments.TestStand.TSUtils.MiscUtil.IntToString((int)step.GetValNumber("Timeout", 0), false);
                step.SetValString("VIModule.ViCall.RemoteHost", 0, host + "|" + portString + "|" + timeoutString);
                return;
            }

            // Only segment 0 is replaced and any further segments are kept. If the new host itself
            // contains '|', only the text before its first '|' enters the composite, while the
            // step property keeps the full text.
            string[] remoteHostSplit = remoteHost.Split(new char[] { '|' });
            string[] hostSplit = host.Split(new char[] { '|' });
            remoteHostSplit[0] = hostSplit[0];
            step.SetValString("VIModule.ViCall.RemoteHost", 0, string.Join("|", remoteHostSplit));
        }

        public object GetStateForUndo(object stepObject)
        {
            // The undo state is just the host string, so a restore through SetValue also refreshes
            // the composite.
            return GetValue(stepObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            SetValue(stepObject, stateObject);
        }

        public object GetDefaultValue(object stepObject)
        {
           return null;
        }

        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }

        #endregion
    }

    #endregion HostNamePropertySpecifier

    #region PortPropertySpecifier

    /// <summary>
    /// Provides access to the Port Number property of an ViCall.
    /// </summary>
    public class PortPropertySpecifier : SeqEdit.Support.StepPropertySpecifier, SeqEdit.Support.IPropertySpecifier
    {
        public PortPropertySpecifier()
            : base("PortNumber", new string[] { })
        { }

        #region IPropertySpecifier Members

        /// <summary>
        /// The stored number is cast to int, which drops any fractional part.
        /// </summary>
        public object GetValue(object stepObject)
        {
            PropertyObject step = stepObject as PropertyObject;
            return (int)step.GetValNumber("PortNumber", 0);
        }

        /// <summary>
        /// newValue must be a boxed int, because unboxing any other type throws
        /// InvalidCastException.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            PropertyObject step = stepObject as PropertyObject;
            step.SetValNumber("PortNumber", 0, (int)newValue);

            string host = step.GetValString("RemoteHost", 0);
            // The composite depends on a host, so a port set while the host is empty is only kept
            // on the step.
            if (host.Length == 0)
            {
                step.SetValString("VIModule.ViCall.RemoteHost", 0, "");
                return;
            }

            string remoteHost = step.GetValString("VIModule.ViCall.RemoteHost", 0);
            string portString = newValue.ToString();
            if (remoteHost.Length == 0)
            {
                string timeoutString = NationalInstruments.TestStand.TSUtils.MiscUtil.IntToString((int)step.GetValNumber("Timeout", 0), false);
                step.SetValString("VIModule.ViCall.RemoteHost", 0, host + "|" + portString + "|" + timeoutString);
                return;
            }

            string[] remoteHostSplit = remoteHost.Split(new char[] { '|' });
            // Replaces segment 1; for example "pc1|3363|60000" with port 4000 becomes
            // "pc1|4000|60000". This relies on the composite having at least two segments.
            remoteHostSplit[1] = portString;
            step.SetValString("VIModule.ViCall.RemoteHost", 0, string.Join("|", remoteHostSplit));
        }

        public object GetStateForUndo(object stepObject)
        {
            return GetValue(stepObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            SetValue(stepObject, stateObject);
        }

        public object GetDefaultValue(object stepObject)
        {
            // Default port value offered by the editor.
            return 3363;
        }

        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }

        #endregion
    }
    #endregion PortPropertySpecifier

    #region TimeoutPropertySpecifier

    /// <summary>
    /// Provides access to the Timeout property of an ViCall.
    /// </summary>
    public class TimeoutPropertySpecifier : SeqEdit.Support.StepPropertySpecifier, SeqEdit.Support.IPropertySpecifier
    {
        public TimeoutPropertySpecifier()
            : base("Timeout", new string[] { })
        { }

        #region IPropertySpecifier Members

        public object GetValue(object stepObject)
        {
            PropertyObject step = stepObject as PropertyObject;
            return (int)step.GetValNumber("Timeout", 0);
        }

        /// <summary>
        /// Mirrors the port specifier, but updates segment 2 of the composite, and also requires a
        /// boxed int.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            PropertyObject step = stepObject as PropertyObject;
            step.SetValNumber("Timeout", 0, (int)newValue);

            string host = step.GetValString("RemoteHost", 0);
            if (host.Length == 0)
            {
                step.SetValString("VIModule.ViCall.RemoteHost", 0, "");
                return;
            }

            string remoteHost = step.GetValString("VIModule.ViCall.RemoteHost", 0);
            string timeoutString = newValue.ToString();
            if (remoteHost.Length == 0)
            {
                string portString = NationalInstruments.TestStand.TSUtils.MiscUtil.IntToString((int)step.GetValNumber("PortNumber", 0), false);
                step.SetValString("VIModule.ViCall.RemoteHost", 0, host + "|" + portString + "|" + timeoutString);
                return;
            }

            string[] remoteHostSplit = remoteHost.Split(new char[] { '|' });
            // For example "pc1|3363|60000" with timeout 5000 becomes "pc1|3363|5000".
            remoteHostSplit[2] = timeoutString;
            step.SetValString("VIModule.ViCall.RemoteHost", 0, string.Join("|", remoteHostSplit));
        }

        public object GetStateForUndo(object stepObject)
        {
            return GetValue(stepObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            SetValue(stepObject, stateObject);
        }

        public object GetDefaultValue (object stepObject)
        {
            // Default timeout value offered by the editor.
            return 60000;
        }


        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }

        #endregion
    }


    #endregion TimeoutPropertySpecifier

    #region HostByExprPropertySpecifier
    /// <summary>
    /// Provides access to the "RemoteHostByExpr" property of a step.
    /// </summary>
    public class HostByExprPropertySpecifier : SeqEdit.Support.StepPropertySpecifier, SeqEdit.Support.IPropertySpecifier
    {
        public HostByExprPropertySpecifier()
            : base("RemoteHostByExpr", new string[] { })
        {
        }

        #region IPropertySpecifier Members

        public object GetValue(object stepObject)
        {
            PropertyObject propertyObjectStep = stepObject as PropertyObject;

            return propertyObjectStep.GetValBoolean("RemoteHostByExpr", 0);
        }

        /// <summary>
        /// Writes the flag to both the step and the ViCall so they agree, while GetValue reads only
        /// the step copy.
        /// </summary>
        public void SetValue(object stepObject, object newValue)
        {
            PropertyObject propertyObjectStep = stepObject as PropertyObject;
            propertyObjectStep.SetValBoolean("RemoteHostByExpr", 0, (bool)newValue);
            propertyObjectStep.SetValBoolean("VIModule.ViCall.RemoteHostByExpr", 0, (bool)newValue);
        }

        public object GetStateForUndo(object stepObject)
        {
            return GetValue(stepObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            SetValue(stepObject, stateObject);
        }

        public object GetDefaultValue(object stepObject)
        {
            return false;
        }

        public bool IsEditable(object stepObject)
        {
            return IsPropertyEditable(stepObject);
        }

        #endregion IPropertySpecifier Members
    }
    #endregion HostByExprPropertySpecifier


    #region UseContextOfNewThreadSpecifier
    /// <summary>
    /// Provides access to the "UseContextOfNewThread" property of a step.
    /// </summary>
    /// <remarks>
    /// The value is stored in an attribute of the step's VIModule property.
    /// </remarks>
    public class UseContextOfNewThreadSpecifier : SeqEdit.Support.StepPropertySpecifier, SeqEdit.Support.IPropertySpecifier
    {
        /// <summary>
        /// Tells the editor that setting this value alters property structure, since SetValue can
        /// insert a new attribute.
        /// </summary>
        public override bool ChangesStructure
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The base is given the attribute path under VIModule rather than a plain step property
        /// name.
        /// </summary>
        public UseContextOfNewThreadSpecifier()
            : base("VIModule.Attributes.UseContextOfNewThread", new string[] { })
        {
        }

        /// <summary>
        /// Returns null unless VIModule has attributes and the named one exists, so every caller
        /// must handle a missing attribute.
        /// </summary>
        PropertyObject GetAttributeProperty(PropertyObject property)
        {
            if (property.HasAttributes && property.Attributes.Exists("UseContextOfNewThread", 0))
            {
                return property.Attributes.GetPropertyObject("UseContextOfNewThread", 0);
            }
            return null;
        }

        #region IPropertySpecifier Members

        public object GetValue(object stepObject)
        {
            PropertyObject propertyObjectStep = stepObject as PropertyObject;
            PropertyObject propertyObjectAttribute = GetAttributeProperty(propertyObjectStep.GetPropertyObject("VIModule", 0));
            if (propertyObjectAttribute != null)
            {
                return propertyObjectAttribute.GetValBoolean("", 0);
            }
            // A missing attribute reads as false, even though GetDefaultValue reports true.
            return false;
        }

        public object GetDefaultValue(object stepObject)
        {
            return true;
        }

        /// <summary>
        /// Editability depends on whether the attribute exists yet: when it does, the base check on
        /// the attribute path applies.
        /// </summary>
        public bool IsEditable(object stepObject)
        {
            PropertyObject propertyObjectStep = stepObject as PropertyObject;
            PropertyObject propertyObjectAttribute = GetAttributeProperty(propertyObjectStep.GetPropertyObject("VIModule", 0));
            if (propertyObjectAttribute!=null)
            {
                return IsPropertyEditable(stepObject);
            }
            //can't find the attribute property, so the VIModule property's read-only flag decides
            PropertyObject propertyObject = propertyObjectStep.GetPropertyObject("VIModule", 0);
            // Editable only when bit 0x1 of VIModule's own flags is clear.
            return (propertyObject.GetFlags("", 0) & 1) == 0;
        }

        public void SetValue(object stepObject, object newValue)
        {
            PropertyObject propertyObjectStep = stepObject as PropertyObject;
            PropertyObject propertyObject = propertyObjectStep.GetPropertyObject("VIModule", 0);
            // InsertIfMissing creates the attribute on first write, so this never needs the
            // existence check used when reading.
            propertyObject.Attributes.SetValBoolean("UseContextOfNewThread", (int)PropertyOptions.PropOption_InsertIfMissing,(bool)newValue);
        }

        public object GetStateForUndo(object stepObject)
        {
            // Undo snapshots a clone of the whole step rather than the value, because undoing a
            // first write must also remove the attribute that SetValue inserted.
            return ClonePropertyObject(stepObject as PropertyObject);
        }

        public void RestoreStateForUndo(object stepObject, object stateObject)
        {
            // Puts the cloned snapshot back in place of the step's current contents, removing any
            // attribute added since.
            ReplacePropertyObject(stepObject as PropertyObject, stateObject as PropertyObject);
        }

        #endregion IPropertySpecifier Members
    }
    #endregion UseContextOfNewThreadSpecifier
}

/*
 * Converts an operation's data to and from a byte-keyed parameter dictionary by reflection. Fields
 * lists the public instance fields in metadata token order. ToParameters stores each value under
 * its position, and FromParameters reads the same positions back, so sender and receiver must
 * declare the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MMO.Common
{
    /// <summary>
    /// Base of every request, response and event: its public fields travel as parameters keyed by
    /// their index in declaration order.
    /// </summary>
    public class OperationData
    {
        public OperationData() { }

        private FieldInfo[] Fields
        {
            get
            {
                FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
                Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
                return fields;
            }
        }

        public Dictionary<byte, object> ToParameters()
        {
            Dictionary<byte, object> parameters = new Dictionary<byte, object>();
            FieldInfo[] fields = Fields;
            for (int i = 0; i < fields.Length; i++)
            {
                // For example, for TryPickUp.Request, m_weaponSlotId goes under key 0 and
                // m_weaponItemId under key 1.
                parameters.Add((byte)i, fields[i].GetValue(this));
            }
            return parameters;
        }

        public void FromParameters(Dictionary<byte, object> parameters)
        {
            FieldInfo[] fields = Fields;
            for (int i = 0; i < fields.Length; i++)
            {
                object value;
                // A missing key leaves its field unchanged, and keys beyond the field count are
                // ignored.
                if (parameters.TryGetValue((byte)i, out value))
                {
                    fields[i].SetValue(this, value);
                }
            }
        }
    }
}

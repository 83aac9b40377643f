/*
 * A ToolHost created with or without a host context; ReadValue casts the options' GetValue result
 * to TextValue, throwing for any other type.
 */
using System;
using Gtk;
using Gdk;
using App.Core;

namespace App.Ui
{
    public class ValueReader : ToolHost
    {
        public ValueReader(AppContext2 host) : base(host)
        {
        }
        public ValueReader()
        {
        }
        [System.Security.SecuritySafeCritical]
        internal static TextValue ReadValue<T0>(T0 options, int code, char marker) where T0 : DefaultModel
        {
            System.IComparable<TextValue> value = options.GetValue();

            return (TextValue)(object)value;
        }
    }
}

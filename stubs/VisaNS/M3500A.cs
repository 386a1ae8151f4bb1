// Plain stand-in for the M3500A multimeter on USB. READ? gives the signal on its input for the
// last CONF: function, from the setting M3500A_<function> with ':' as '_' (M3500A_VOLT_DC), 0 when unset.
using System;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
    class M3500A
    {
        readonly string serial;
        string function = "VOLT:DC";
        internal string Reply;

        internal M3500A(string serial)
        {
            this.serial = serial;
        }

        internal void Write(string command)
        {
            string c = command.Trim().ToUpperInvariant();
            if (c.StartsWith("CONF:"))
                function = c.Substring(5).Split(' ')[0];
            else if (c == "*IDN?")
                Reply = "STAND-IN,M3500A," + serial + ",0";
            else if (c == "READ?")
                Reply = double.Parse(Environment.GetEnvironmentVariable("M3500A_" + function.Replace(':', '_')) ?? "0", CultureInfo.InvariantCulture)
                    .ToString("+0.00000000E+00;-0.00000000E+00", CultureInfo.InvariantCulture);
        }
    }
}

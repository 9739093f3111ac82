// Stand-in for the Crestron SIMPL+ library functions, which run only on a Crestron control processor.
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static string ToString(StringInput input) { return input.ToString(); }
        public static string ToString(StringParameter parameter) { return parameter.ToString(); }

        // As SIMPL+'s ATOI: the value of the first run of decimal digits, 0 where there is none.
        public static int Atoi(CrestronString text)
        {
            var digits = Regex.Match(text.ToString(), "[0-9]+");
            return digits.Success ? int.Parse(digits.Value) : 0;
        }
    }
}

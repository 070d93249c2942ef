// Stand-in for the UnityScript runtime's builtins (UnityScript.Lang.UnityBuiltins).
using System.Globalization;

namespace UnityScript.Lang
{
    public class UnityBuiltins
    {
        // int.Parse rules: optional sign and surrounding white space; throws FormatException or OverflowException.
        public static int parseInt(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static int parseInt(int value)
        {
            return value;
        }

        // Cut toward zero: 2.9f -> 2, -2.9f -> -2.
        public static int parseInt(float value)
        {
            return (int)value;
        }
    }
}

// Stand-in for the Boo language runtime helpers (Boo.Lang.Runtime.RuntimeServices).
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return (lhs ?? string.Empty) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
        }

        // null equals only null; numbers compare by value across numeric types; anything else by Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
            {
                return lhs == null && rhs == null;
            }
            TypeCode lt = Type.GetTypeCode(lhs.GetType());
            TypeCode rt = Type.GetTypeCode(rhs.GetType());
            if (IsNumeric(lt) && IsNumeric(rt) && !(lhs is Enum) && !(rhs is Enum))
            {
                if (IsFloating(lt) || IsFloating(rt))
                {
                    return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
                }
                return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture) == Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
            }
            return lhs.Equals(rhs);
        }

        private static bool IsFloating(TypeCode code)
        {
            return code == TypeCode.Single || code == TypeCode.Double;
        }

        private static bool IsNumeric(TypeCode code)
        {
            switch (code)
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}

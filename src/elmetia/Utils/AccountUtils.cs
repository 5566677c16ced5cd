/*
 * Account input helpers: phone number masking, password encoding, check-code parsing and
 * length-only validation of phone numbers and passwords.
 */
namespace ElmeTia.Utils
{
    public class AccountUtils
    {
        public const string Salt01 = "SALT_PLACEHOLDER";

        public static string ConvertPhoneNumStr(string phoneNum)
        {
            if ((phoneNum != null) && (0xb <= phoneNum.Length))
            {
                // A string of 11 or more characters keeps its first 3 and last 4, so "13812345678"
                // becomes "138****5678". Null or shorter input is returned unchanged.
                return string.Format("{0}****{1}", phoneNum.Substring(0, 3), phoneNum.Substring(phoneNum.Length - 4, 4));
            }
            return phoneNum;
        }

        public static string GetEncodePWD(string pwdStr)
        {
            // Base64 is a reversible encoding, not a hash.
            return Base64Utils.Base64Encode(pwdStr);
        }

        public static int ParseCheckNum(string checkNumStr)
        {
            int result = 0;
            // Non-numeric, empty or null input leaves result at 0.
            int.TryParse(checkNumStr, out result);
            return result;
        }

        public static bool IsVaildPhoneNum(string phoneNumStr)
        {
            int length = phoneNumStr.Length;
            // Only the length is checked, and it must be exactly 11. A null input throws.
            if (11 == length)
            {
                return true;
            }
            return false;
        }

        public static bool IsVaildPWD(string pwdStr)
        {
            int length = pwdStr.Length;
            // Accepts lengths 6 through 18 inclusive.
            if ((5 < length) && (0x13 > length))
            {
                return true;
            }
            return false;
        }
    }
}

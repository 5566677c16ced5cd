/*
 * Converts a string to the Base64 form of its encoded bytes, using UTF-8 by default; for example,
 * "ab" gives "YWI=".
 */
using SysaRix.EG_Debuger;
using System;
using System.Text;

namespace ElmeTia.Utils
{
    public class Base64Utils
    {
        public static string Base64Encode(string source)
        {
            return Base64Encode(Encoding.UTF8, source);
        }

        public static string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                // If conversion fails, the input is returned unencoded. A null source throws
                // earlier, in GetBytes, outside the try.
                encode = source;
            }
            return encode;
        }
    }
}

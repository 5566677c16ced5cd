/*
 * Computes MD5 digests as 32-character lowercase hex strings, for text and for files. Text is
 * turned into bytes with Encoding.Default before hashing, so the result for a given string depends
 * on the platform's default encoding. The methods handle failure differently: MD5Encrypt lets
 * exceptions through, GetMd5Str32 returns null, and GetFileMD5 rethrows as a plain Exception.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace SysaRix.EG_Core.Utils {
	public class MD5Utils
	{
        public static string MD5Encrypt(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // The same 32-character lowercase hex digest as GetMd5Str32 for the same input.
            byte[] result = md5.ComputeHash(Encoding.Default.GetBytes(strText)); 
            return BitConverter.ToString(result).Replace("-", "").ToLower(); 
        }
        /// <summary>
        /// 字符串md5加密
        /// </summary>
        /// <returns></returns>
        public static string GetMd5Str32(string text)
        {
            // Any failure, such as a null text, gives null instead of an exception.
            try
            {
                //获取bty类型的数据
                byte[] buffer = Encoding.Default.GetBytes(text);
            //实例化一个md5对像
            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
                byte[] encryptdata = md5.ComputeHash(buffer);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < encryptdata.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, so byte 10 becomes "0a".
                    sb.Append(encryptdata[i].ToString("x2"));
                }
                return sb.ToString().ToLower();
            }
            }catch{
                return null;
            }
        }

        /// <summary>
        /// 获取文件MD5码
        /// 抛出异常自己注意处理
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetFileMD5(string filePath)
        {
            try
            {
                // FileShare.ReadWrite lets the file be hashed while other handles have it open for
                // writing.
                var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(fileStream);
                fileStream.Close();

                var sb = new StringBuilder();
                for (var i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // The original exception type is replaced by a plain Exception whose message
                // carries the original message.
                throw new Exception("GetFileMD5() fail, error:" + ex.Message);
            }
        }
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelveRel.Utils
{
    public static class EncryptString
    {
        /// <summary>
        /// DES 加密（CBC，密钥与向量取 key 的前 8 个字节），返回 Base64
        /// </summary>
        public static string DESEncrypt(string text, string key)
        {
            byte[] keyBytes = new byte[8];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            Array.Copy(given, keyBytes, Math.Min(8, given.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider() { Key = keyBytes, IV = keyBytes })
            using (MemoryStream output = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(output, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }
    }
}

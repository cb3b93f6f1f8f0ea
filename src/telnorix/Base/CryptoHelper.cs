using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using telnorix.Base.Interfaces;
using Unity;

namespace telnorix.Base
{
    /// <summary>
    /// AES encryption of strings with a shared secret, and MD5 hashes.
    /// </summary>
    public static class CryptoHelper
    {
        private static readonly byte[] m_internalSalt = Encoding.ASCII.GetBytes("telnorix.Base.CryptoHelper");

        /// <summary>
        /// The salt of the registered <see cref="ICryptoSaltProvider"/>, else the built-in one.
        /// </summary>
        private static byte[] Salt
        {
            get
            {
                if (UnityHelper.Container.IsRegistered<ICryptoSaltProvider>())
                {
                    return UnityHelper.Container.Resolve<ICryptoSaltProvider>().Salt;
                }
                return m_internalSalt;
            }
        }

        private static Aes CreateAes(string sharedSecret)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, Salt))
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
            }
            return aes;
        }

        /// <summary>
        /// Encrypts a string with a key made from the shared secret; the result is Base64 (IV first).
        /// </summary>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            using (Aes aes = CreateAes(sharedSecret))
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainText);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts a string made by <see cref="EncryptStringAES"/> with the same shared secret.
        /// </summary>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = CreateAes(sharedSecret))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// MD5 hash of a string, as lower-case hex.
        /// </summary>
        public static string CreateMD5Hash(this string input, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(encoding.GetBytes(input ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}

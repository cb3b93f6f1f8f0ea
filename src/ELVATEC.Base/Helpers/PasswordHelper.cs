/*
 * Produces and checks salted password strings of the form "salt:hash". GenerateSaltPW draws a
 * random 32-character hex salt and appends its PBKDF2 hash. Validate splits a stored string and
 * accepts the password if it matches either that PBKDF2 hash or the CryptoHelper MD5 hash of the
 * salt followed by the password.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using telnorix.Base;

namespace ELVATEC.Base.Helpers
{
    public class PasswordHelper
    {
        private const int HashIterations = 10000;

        public static string GetValue()
        {
            return "asm for the world";
        }

        public static string GenerateSaltPW(string password)
        {
            string result;
            string salt = CreateRandomSalt();
            string txt = CreatePasswordHash(salt, password);
            result = string.Format("{0}:{1}", salt, txt);
            return result;
        }

        public static bool Validate(string oldpassword, string password)
        {
            bool result;
            string[] sp = oldpassword.Split(':');
            // A stored value without exactly one colon, including one with extra colons, is
            // rejected.
            if (sp.Length == 2)
            {
                string salt = sp[0].ToString();
                string txt = sp[1].ToString();
                string md = string.Format("{0}{1}", salt, password);
                string mdpw = CryptoHelper.CreateMD5Hash(md, Encoding.UTF8);

                // The PBKDF2 comparison ignores case, while the MD5 comparison is exact.
                result = string.Equals(CreatePasswordHash(salt, password), txt, StringComparison.OrdinalIgnoreCase) || (mdpw == txt);
            }
            else
            {
                result = false;
            }

            return result;
        }

        private static string CreateRandomSalt()
        {
            byte[] bytes = new byte[16];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
        }

        private static string CreatePasswordHash(string salt, string password)
        {
            byte[] saltBytes = Encoding.UTF8.GetBytes(salt ?? string.Empty);
            // A salt under 8 UTF-8 bytes yields null, which never equals the split hash text, so
            // only the MD5 path can succeed for it. Generated salts are 32 bytes.
            if (saltBytes.Length < 8)
            {
                return null;
            }

            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password ?? string.Empty, saltBytes, HashIterations))
            {
                // The 16 derived bytes become 32 lowercase hex characters.
                byte[] hash = pbkdf2.GetBytes(16);
                return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            }
        }
    }
}

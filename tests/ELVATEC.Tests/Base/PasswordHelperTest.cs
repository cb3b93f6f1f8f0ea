/*
 * Checks that PasswordHelper.Validate accepts both the salted hashes made by GenerateSaltPW and
 * salt:MD5 strings, and rejects wrong passwords.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J02/J20: stored passwords are "salt:hash", PBKDF2 or the legacy MD5(salt + password).</summary>
    [TestClass]
    public class PasswordHelperTest
    {
        [TestMethod]
        public void Pbkdf2PasswordValidatesOnlyWithItsPassword()
        {
            string stored = PasswordHelper.GenerateSaltPW("Segreta1!");
            string[] parts = stored.Split(':');
            // The salt and the hash are each expected as 32-character parts when split on the
            // colon.
            Assert.AreEqual(32, parts[0].Length);
            Assert.AreEqual(32, parts[1].Length);
            // A fresh salt on each call makes a second call with the same password give a
            // different stored string.
            Assert.AreNotEqual(stored, PasswordHelper.GenerateSaltPW("Segreta1!"));
            Assert.IsTrue(PasswordHelper.Validate(stored, "Segreta1!"));
            // The comparison is case-sensitive: changing only the case of the first letter fails.
            Assert.IsFalse(PasswordHelper.Validate(stored, "segreta1!"));
        }

        [TestMethod]
        public void LegacyMd5PasswordValidates()
        {
            string salt = "0123456789abcdef";
            string md5;
            using (MD5 algorithm = MD5.Create())
            {
                md5 = BitConverter.ToString(algorithm.ComputeHash(Encoding.UTF8.GetBytes(salt + "vecchia"))).Replace("-", "").ToLowerInvariant();
            }
            Assert.IsTrue(PasswordHelper.Validate(salt + ":" + md5, "vecchia"));
            Assert.IsFalse(PasswordHelper.Validate(salt + ":" + md5, "nuova"));
            // A hash without its salt and colon is rejected.
            Assert.IsFalse(PasswordHelper.Validate(md5, "vecchia"));
        }
    }
}

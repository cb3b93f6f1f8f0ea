/*
 * Recomputes the expected signature with the framework's HMACSHA256 and compares it with
 * HmacHelper.ComputeHash.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J17: a diary row's signature is Base64 HMAC-SHA256 of its data under the upper-cased key.</summary>
    [TestClass]
    public class HmacHelperTest
    {
        [TestMethod]
        public void HashIsHmacSha256UnderUpperCasedKey()
        {
            string expected;
            // Here the key is upper-cased, while ComputeHash below receives it in lower case, so
            // the match shows that the helper upper-cases the key; both key and data are encoded
            // as UTF-8.
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes("CHIAVE")))
            {
                expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("riga 1")));
            }
            Assert.AreEqual(expected, HmacHelper.ComputeHash("chiave", "riga 1"));
            Assert.AreNotEqual(expected, HmacHelper.ComputeHash("chiave", "riga 2"));
        }
    }
}

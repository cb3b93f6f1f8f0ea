/*
 * Checks two parts of the API helper. ComputeHash must give the Base64 HMAC-SHA256 of the message,
 * keyed with the UTF-8 bytes of the upper-cased password. The Timestamp header must round-trip
 * through a request's headers back to the same UTC instant. Parsing a header that was never added
 * must fail.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using ELVATEC.API.Base;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J29: the API signature is Base64 HMAC-SHA256 under the upper-cased hashed password; the Timestamp header round-trips in UTC.</summary>
    [TestClass]
    public class ASXAPIHelperTest
    {
        [TestMethod]
        public void HashAndTimestampCheck()
        {
            string expected;
            // The key here is upper case while ComputeHash gets "ab12cd", so the match shows the
            // helper upper-cases the password itself.
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes("AB12CD")))
            {
                expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("POST api/status")));
            }
            Assert.AreEqual(expected, ASXAPIHelper.ComputeHash("ab12cd", "POST api/status"));

            var request = new HttpRequestMessage();
            var sent = new DateTime(2026, 12, 10, 18, 30, 5, DateTimeKind.Utc);
            request.Headers.Add(ASXAPIHelper.TimestampHeaderName, ASXAPIHelper.TimestampAsString(sent));
            DateTime received;
            Assert.IsTrue(ASXAPIHelper.ParseTimestamp(ASXAPIHelper.GetHttpRequestHeader(request.Headers, ASXAPIHelper.TimestampHeaderName), out received));
            // ToUniversalTime is applied because the parsed value need not be returned in UTC.
            Assert.AreEqual(sent, received.ToUniversalTime());
            // Only the Timestamp header was added, so reading the authentication header finds
            // nothing and parsing it returns false.
            Assert.IsFalse(ASXAPIHelper.ParseTimestamp(ASXAPIHelper.GetHttpRequestHeader(request.Headers, ASXAPIHelper.AuthenticationHeaderName), out received));
        }
    }
}

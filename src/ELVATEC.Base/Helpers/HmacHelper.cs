/*
 * Computes an HMAC-SHA256 of UTF-8 text, keyed by an upper-cased password, and returns the
 * signature as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;


namespace ELVATEC.Base.Helpers
{
    public class HmacHelper
    {
        public static string ComputeHash(string pw, string data)
        {
            string hash;

            // Upper-casing the key means "abc" and "ABC" produce the same hash; a null pw throws
            // NullReferenceException here.
            var pwEncoded = Encoding.UTF8.GetBytes(pw.ToUpper());
            using (var algorithm = new HMACSHA256(pwEncoded))
            {
                // Generate Hash
                var sigBytes = algorithm.ComputeHash(Encoding.UTF8.GetBytes(data));
                // The 32 hash bytes always encode to 44 Base64 characters, ending in one padding
                // character.
                hash = Convert.ToBase64String(sigBytes);
            }
            return hash;
        }
    }
}

// Stand-in for Chilkat.Crypt2 (ChilkatDotNet45): string hashing through System.Security.Cryptography.
namespace Chilkat
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    public class Crypt2
    {
        public string LastErrorText { get; private set; } = string.Empty;

        /// <summary>md5, sha1, sha256, sha384, sha512.</summary>
        public string HashAlgorithm { get; set; } = "sha1";

        /// <summary>hex or base64.</summary>
        public string EncodingMode { get; set; } = "base64";

        /// <summary>The text encoding of the strings hashed (ascii, utf-8, ...).</summary>
        public string Charset { get; set; } = "ansi";

        /// <summary>
        /// The unlock code is ignored in this stub and the result comes from StandIn.Unlock;
        /// Chilkat checks the code it is given.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            string error;
            bool ok = StandIn.Unlock("Crypt2", out error);
            LastErrorText = error;
            return ok;
        }

        public string HashStringENC(string str)
        {
            Encoding charset = string.Equals(Charset, "ansi", StringComparison.OrdinalIgnoreCase) ? Encoding.Default : Encoding.GetEncoding(Charset);
            byte[] hash;
            using (var algorithm = System.Security.Cryptography.HashAlgorithm.Create(HashAlgorithm))
                hash = algorithm.ComputeHash(charset.GetBytes(str));
            return string.Equals(EncodingMode, "hex", StringComparison.OrdinalIgnoreCase)
                ? string.Concat(hash.Select(b => b.ToString("X2")))
                : Convert.ToBase64String(hash);
        }
    }
}

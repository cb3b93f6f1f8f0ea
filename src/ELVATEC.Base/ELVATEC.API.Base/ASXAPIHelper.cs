/*
 * Shared helpers for the signed API requests: an HMAC-SHA256 signer, a single-value header lookup,
 * and the "u" timestamp format that ApiBase writes and ParseTimestamp reads back.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;

namespace ELVATEC.API.Base
{
	public static class ASXAPIHelper
	{
		public const string AuthenticationHeaderName = "Authentication";
		public const string TimestampHeaderName = "Timestamp";
		public const string API_USER_SESSION_KEY = "API_USER_SESSION_KEY";
		public const string KeysContainerName = "BRISANEX.API";

		public static string ComputeHash(string hashedPassword, string message)
		{
			// The key is the upper-cased text, so keys that differ only in letter case produce the
			// same hash.
			byte[] key = Encoding.UTF8.GetBytes(hashedPassword.ToUpper());
			string hashString;
			using (var hmac = new HMACSHA256(key))
			{
				var hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message));
				// The 32-byte digest always encodes to 44 Base64 characters.
				hashString = Convert.ToBase64String(hash);
			}
			return hashString;
		}

		// Get the single string as a header value.
		public static string GetHttpRequestHeader(HttpHeaders headers, string headerName)
		{
			if (!headers.Contains(headerName))
			{
				return string.Empty;
			}

			// SingleOrDefault throws when the header carries more than one value.
			return headers.GetValues(headerName).SingleOrDefault();

		}

		// Parse the timestamp.
		public static bool ParseTimestamp(string timestampString, out DateTime timestamp)
		{
			// Expects the universal sortable form yyyy-MM-dd HH:mm:ssZ, which is the pattern
			// TimestampAsString writes.
			return DateTime.TryParseExact(timestampString, "u", null, System.Globalization.DateTimeStyles.AdjustToUniversal, out timestamp);
		}

		public static string TimestampAsString(DateTime timestamp)
		{
			return timestamp.ToString("u");
		}
	}
}

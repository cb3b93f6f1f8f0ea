/*
 * Builds the HTTP client, request URL and common headers that REST uses: InitHttpClient first,
 * AbsolutePath for the address, then InitRequest just before sending.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace ELVATEC.API.Base
{
	public static class APIBase
	{
		public static HttpClient InitHttpClient()
		{
			HttpClient client;

			client = new HttpClient();
			// One hour, far above the 100-second HttpClient default.
			client.Timeout = new TimeSpan(1, 0, 0);

			return client;
		}
		public static string AbsolutePath(string apiPath, string url)
		{
			// Normalising both slash styles and trimming both sides leaves exactly one separator,
			// so base "x/" and path "/api/status" give "x/api/status".
			url = url.Replace('\\', '/').TrimEnd(new[] { '/' });
			apiPath = apiPath.Replace('\\', '/').TrimStart(new[] { '/' });

			return string.Format("{0}/{1}", url, apiPath);
		}

		static void SetAcceptHeader(HttpClient client, string acceptRespType)
		{
			// Default accept type

			if (string.IsNullOrEmpty(acceptRespType))
			{
				acceptRespType = "application/json";
			}

			// The client's shared Accept list is cleared first, so each call replaces the type
			// rather than appending to it.
			client.DefaultRequestHeaders.Accept.Clear();
			client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptRespType));
		}

		public static void InitRequest(HttpRequestMessage request, HttpClient client, string acceptRespType = null)
		{
			SetAcceptHeader(client, acceptRespType);

			// Add timestamp.

			var now = DateTime.UtcNow;
			// The "u" format does not convert the Kind, so passing UtcNow is what makes the
			// trailing Z correct.
			var timestampString = ASXAPIHelper.TimestampAsString(now);
			request.Headers.Add(ASXAPIHelper.TimestampHeaderName, timestampString);
		}
	}
}

/*
 * Posts a ModelStatus as JSON to the server's api/status route and returns the id that the server
 * puts in the Location header. DataContractJsonSerializer builds the body, and APIBase supplies
 * the URL and the Accept and Timestamp headers. The call blocks until the response arrives.
 */
using System;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ComponentModel;
using System.Text;

namespace ELVATEC.API.Base
{
	public class REST
	{
		public enum ERRCodes
		{
			[Description("Success")]ERR_OK = 0,
			[Description("Exception error")]ERR_EXCEPTION = 1,
			[Description("Generic error")]ERR_GENERIC = 2,
			[Description("Error getting public key from server")] ERR_NO_PUBLICKEY = 3,
			[Description("Internal server error")] ERR_INTERNAL_SERVER_ERROR = 4,
			[Description("User is not authorized")] ERR_UNAUTHORIZED = 5,
			[Description("Server not found")] ERR_NOT_FOUND = 6
		}

		public static int PostStatus (string url, ModelStatus s, out string errorMsg)
		{
			var client = APIBase.InitHttpClient();
			errorMsg = string.Empty;
			HttpResponseMessage response;
			int id = 0;
			string apiUrl = @"api/status";

			var request = new HttpRequestMessage(HttpMethod.Post, APIBase.AbsolutePath(apiUrl, url));

			string jsonStr = string.Empty;
			using (var memoryStream = new MemoryStream())
			{

				var ser = new DataContractJsonSerializer(typeof(ModelStatus));

				ser.WriteObject(memoryStream, s);
				memoryStream.Position = 0;
				var sr = new StreamReader(memoryStream);
				jsonStr = sr.ReadToEnd();
			}
			var content = new StringContent(jsonStr, Encoding.UTF8, "application/json");
			request.Content = content;

			APIBase.InitRequest(request, client);
			// Waiting on Result makes the call synchronous, and with the one-hour client timeout a
			// stalled server can hold the caller that long.
			response = client.SendAsync(request).Result;

			if (response.IsSuccessStatusCode)
			{
				var uri = response.Headers.Location;
				string query = uri.Query;
				// The id is the text after the last '=': a query "?id=42" splits into "?id" and
				// "42", which gives 42.
				string[] fields = query.Split(new Char[] { '=' });
				if (fields != null && fields.Length >= 1)
				{
					// should contained the value as last element
					string value = fields[fields.Length - 1];
					// A non-numeric tail, or a query with no '=', leaves id at 0.
					int.TryParse(value, out id);
				}
			}
			else
			{
				// A failed request returns 0 with a message such as "404 (Not Found)".
				errorMsg = string.Format("{0} ({1})", (int)response.StatusCode, response.ReasonPhrase);
			}

			return id;
		}
	}
}

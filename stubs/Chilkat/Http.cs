// Stand-in for Chilkat.Http, Chilkat.HttpRequest and Chilkat.HttpResponse (ChilkatDotNet45): one request over HttpWebRequest.
namespace Chilkat
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;

    public class HttpRequest
    {
        internal readonly List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();

        internal string Verb = "GET";

        public string Path { get; set; } = "/";

        public void UsePost()
        {
            Verb = "POST";
        }

        public void AddParam(string name, string value)
        {
            Params.Add(new KeyValuePair<string, string>(name, value));
        }

        internal string Encoded()
        {
            return string.Join("&", Params.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }
    }

    public class HttpResponse
    {
        internal HttpResponse(int statusCode, string body)
        {
            StatusCode = statusCode;
            BodyStr = body;
        }

        public int StatusCode { get; private set; }

        public string BodyStr { get; private set; }
    }

    public class Http
    {
        public string LastErrorText { get; private set; } = string.Empty;

        /// <summary>
        /// The unlock code is ignored in this stub and the result comes from StandIn.Unlock;
        /// Chilkat checks the code it is given.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            string error;
            bool ok = StandIn.Unlock("Http", out error);
            LastErrorText = error;
            return ok;
        }

        /// <summary>Sends the request to domain:port (TLS when ssl); null when no response came back.</summary>
        public HttpResponse SynchronousRequest(string domain, int port, bool ssl, HttpRequest request)
        {
            string query = request.Encoded();
            var uri = new UriBuilder(ssl ? "https" : "http", domain, port, request.Path);
            if (request.Verb == "GET" && query.Length > 0)
                uri.Query = query;
            var web = (HttpWebRequest)WebRequest.Create(uri.Uri);
            web.Method = request.Verb;
            HttpWebResponse response;
            try
            {
                if (request.Verb == "POST")
                {
                    byte[] body = Encoding.UTF8.GetBytes(query);
                    web.ContentType = "application/x-www-form-urlencoded";
                    using (Stream stream = web.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                response = (HttpWebResponse)web.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            catch (Exception e)
            {
                LastErrorText = e.Message;
                return null;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                LastErrorText = string.Empty;
                return new HttpResponse((int)response.StatusCode, reader.ReadToEnd());
            }
        }
    }
}

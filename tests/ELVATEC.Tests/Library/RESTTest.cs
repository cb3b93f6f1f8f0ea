/*
 * Tests REST.PostStatus against an in-process HttpListener that answers a single request. Serve
 * picks a free loopback port and starts the listener. A background task records the method, path
 * and body it receives, then replies with the given status and optional Location. One test expects
 * a 201 whose Location ends in id=42 to give 42, an empty error and a JSON body. The other expects
 * a 404 to give 0 and the error "404 (reason)".
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ELVATEC.API.Base;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J29: REST.PostStatus posts the PMV status to a local endpoint; it returns the id from the Location header, or the error text.</summary>
    [TestClass]
    public class RESTTest
    {
        /// <summary>Starts a listener on a free loopback port; it answers one request with the status (and Location) given.</summary>
        private static HttpListener Serve(int status, string reason, string locationPath, out string url, out Task<string> request)
        {
            // Binding to port 0 lets the system pick a free port. The probe is stopped at once so
            // HttpListener can claim that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // A null locationPath means no Location header is sent, which the 404 case uses.
            string location = locationPath == null ? null : url + locationPath;
            request = Task.Run(() =>
            {
                // GetContext blocks until PostStatus sends its request, so reading request.Result
                // waits for the recorded text.
                HttpListenerContext ctx = listener.GetContext();
                // Method, path and body joined by spaces, for example "POST /api/status {...}",
                // which the first test matches with StartsWith.
                string seen = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd();
                ctx.Response.StatusCode = status;
                ctx.Response.StatusDescription = reason;
                // RedirectLocation sets the response's Location header, from which PostStatus
                // takes the id.
                if (location != null) ctx.Response.RedirectLocation = location;
                ctx.Response.Close();
                return seen;
            });
            return listener;
        }

        [TestMethod]
        public void PostStatusReturnsTheIdFromLocation()
        {
            string url, error;
            Task<string> request;
            // Leaving the using block disposes the listener and stops it.
            using (HttpListener listener = Serve(201, "Created", "api/status?id=42", out url, out request))
            {
                int id = REST.PostStatus(url, new ModelStatus { pmv = 3, status = "ON", text = "Allerta meteo" }, out error);

                Assert.AreEqual(42, id);
                Assert.AreEqual(string.Empty, error);
                StringAssert.StartsWith(request.Result, "POST /api/status {");
                StringAssert.Contains(request.Result, "\"pmv\":3");
                StringAssert.Contains(request.Result, "\"text\":\"Allerta meteo\"");
            }
        }

        [TestMethod]
        public void PostStatusReturnsTheErrorText()
        {
            string url, error;
            Task<string> request;
            using (HttpListener listener = Serve(404, "Pannello sconosciuto", null, out url, out request))
            {
                Assert.AreEqual(0, REST.PostStatus(url, new ModelStatus(), out error));
                Assert.AreEqual("404 (Pannello sconosciuto)", error);
            }
        }
    }
}

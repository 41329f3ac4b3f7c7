// Plain stand-in for the back end server. It is not the real server and does none of its work: it
// answers each action from its data, else with the request's own body, and keeps everything unpaid.
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using IxleTia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd
{
    /// <summary>
    /// Listens with HttpListener until stopped; tests may start and stop it in-process.
    /// </summary>
    public class BackEndServer
    {
        public const string Prefix = "http://localhost:5080/";

        /// <summary>
        /// Membership fields, which no answer carries.
        /// </summary>
        private static readonly string[] MembershipNames =
        {
            "MemberLimitTimeStamp", "MemberLimitDays", "MembershipStatus", "MembershipIdentifyTag", "MembershipAdminGuid"
        };

        private readonly HttpListener _listener = new HttpListener();

        private readonly JObject _data;

        public BackEndServer(JObject data)
        {
            _data = data ?? new JObject();
            _listener.Prefixes.Add(Prefix);
        }

        /// <summary>
        /// The last body received for each action.
        /// </summary>
        public ConcurrentDictionary<string, string> Bodies { get; } = new ConcurrentDictionary<string, string>();

        public void Start()
        {
            _listener.Start();
            Task.Run(Listen);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Reply(context));
            }
        }

        private void Reply(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var action = context.Request.Headers["ActionName"] ?? context.Request.Url.Segments.Last().Trim('/');
            Bodies[action] = body;
            var bytes = Encoding.UTF8.GetBytes(Answer(action, context.Request.Headers, body).ToString(Formatting.None));
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The answer to one request, with the membership fields removed.
        /// </summary>
        public JToken Answer(string action, NameValueCollection headers, string body)
        {
            JToken answer;
            if (headers["PlatformId"] != null && !new RequestHeaderItem(headers).IsValid)
            {
                answer = Error("The request headers are not valid.");
            }
            else if (action == "EsAuthFontList")
            {
                answer = Error("No font is licensed to this terminal.");
            }
            else if (_data[action] != null)
            {
                answer = _data[action].DeepClone();
            }
            else
            {
                answer = Echo(body);
            }
            if (answer is JContainer container)
            {
                foreach (var property in container.DescendantsAndSelf().OfType<JProperty>().Where(p => MembershipNames.Contains(p.Name)).ToList())
                {
                    property.Remove();
                }
            }
            return answer;
        }

        private static JToken Error(string message)
        {
            return new JObject { ["Exception"] = true, ["ExceptionMessage"] = message };
        }

        /// <summary>
        /// The request's own body: for a JSON array its first element, parsed when that is a JSON
        /// text; null when there is no body.
        /// </summary>
        private static JToken Echo(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return JValue.CreateNull();
            }
            var token = JToken.Parse(body);
            if (token is JArray array)
            {
                token = array.Count == 0 ? JValue.CreateNull() : array[0];
                if (token.Type == JTokenType.String)
                {
                    try
                    {
                        token = JToken.Parse((string)token);
                    }
                    catch (JsonReaderException)
                    {
                    }
                }
            }
            return token;
        }
    }
}

// Small working replacement of the maker's library: the HTTP calls that every manager makes.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace iHawkAppLibrary
{
    /// <summary>
    /// Sends one HTTP request per call: the entity as Json.NET text, the call's parameters as
    /// headers, and the answer's body read back as T. A failed status or unreadable JSON throws.
    /// </summary>
    public class BaseClient
    {
        private static readonly HttpClient SharedClient = new HttpClient();

        protected static T CallWebApi<T>(object entity, string url, string actionName, string appKey, ParamModel paramModel = null)
        {
            return Send<T>(SharedClient, Build(HttpMethod.Post, url, entity, new { ActionName = actionName, AppKey = appKey }, paramModel));
        }

        protected static T CallRestFulWebApi<T>(object entity, string url, CommonParamModel commonParamModel, ParamModel paramModel = null)
        {
            return Send<T>(SharedClient, Build(HttpMethod.Post, url, entity, commonParamModel, paramModel));
        }

        protected static T CallRestFulWebApiGet<T>(string url, CommonParamModel commonParamModel, ParamModel paramModel = null)
        {
            return Send<T>(SharedClient, Build(HttpMethod.Get, url, null, commonParamModel, paramModel));
        }

        protected static T CallEsWebApi<T>(object entity, string url, EsCommonParamModel esCommonParamModel)
        {
            return Send<T>(SharedClient, Build(HttpMethod.Post, url, entity, esCommonParamModel, null));
        }

        protected static T CallService<T>(object parameters, string url, string methodName)
        {
            return Send<T>(SharedClient, Build(HttpMethod.Post, url, parameters, new { ActionName = methodName }, null));
        }

        /// <summary>
        /// The request: a JSON body unless the entity is null, and a header for each non-null
        /// property of the header models.
        /// </summary>
        internal static HttpRequestMessage Build(HttpMethod method, string url, object entity, object headerModel, ParamModel paramModel)
        {
            var request = new HttpRequestMessage(method, url);
            if (entity != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(entity), Encoding.UTF8, "application/json");
            }
            foreach (var model in new[] { headerModel, paramModel })
            {
                if (model == null)
                {
                    continue;
                }
                foreach (var property in model.GetType().GetProperties())
                {
                    var value = property.GetValue(model);
                    if (value != null)
                    {
                        request.Headers.TryAddWithoutValidation(property.Name, value.ToString());
                    }
                }
            }
            return request;
        }

        internal static async Task<T> SendAsync<T>(HttpClient httpClient, HttpRequestMessage request)
        {
            using (request)
            using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(body);
            }
        }

        private static T Send<T>(HttpClient httpClient, HttpRequestMessage request)
        {
            return SendAsync<T>(httpClient, request).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// The same call as BaseClient.CallWebApi, as a Task, on the caller's HttpClient, which it never
    /// disposes.
    /// </summary>
    public class BaseClient2
    {
        protected static Task<T> CallWebApi<T>(HttpClient httpClient, object entity, string url, string actionName, string appKey, ParamModel paramModel = null)
        {
            return BaseClient.SendAsync<T>(httpClient, BaseClient.Build(HttpMethod.Post, url, entity, new { ActionName = actionName, AppKey = appKey }, paramModel));
        }
    }
}

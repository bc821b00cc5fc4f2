using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ELVABEX.Web.Helper.Rest
{
    public static class APIExecutor
    {
        public static IRestResponse Get(string url, string token)
        {
            return Get(url, new Dictionary<string, object>(), token);
        }

        /// <summary>
        /// Each entry of param goes as a query parameter; a value that is neither a string nor a
        /// primitive goes as its JSON text. Values are escaped here: RestSharp's own encoding goes
        /// through System.Web's HttpUtility, which on Mono swaps in the web configuration.
        /// </summary>
        public static IRestResponse Get(string url, Dictionary<string, object> param, string token)
        {
            RestRequest request = new RestRequest(Method.GET);
            foreach (KeyValuePair<string, object> item in param)
            {
                object value = item.Value;
                string text = value == null || value is string || value.GetType().IsPrimitive
                    ? Convert.ToString(value, CultureInfo.InvariantCulture)
                    : JsonConvert.SerializeObject(value);
                request.AddQueryParameter(item.Key, Uri.EscapeDataString(text), false);
            }
            request.AddHeader("Authorization", "Bearer " + token);
            return new RestClient(url).Execute(request);
        }
    }

    public static class APIExecutor<T>
    {
        public static IRestResponse Post(string url, T model)
        {
            return Execute(url, model, null);
        }

        public static IRestResponse Post(string url, T model, string token)
        {
            return Execute(url, model, "Bearer " + token);
        }

        private static IRestResponse Execute(string url, T model, string authorization)
        {
            RestRequest request = new RestRequest(Method.POST);
            request.AddParameter("application/json", JsonConvert.SerializeObject(model), ParameterType.RequestBody);
            if (authorization != null)
                request.AddHeader("Authorization", authorization);
            return new RestClient(url).Execute(request);
        }
    }
}

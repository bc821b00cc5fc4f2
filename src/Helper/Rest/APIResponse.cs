/*
 * Turns JSON text into a T or a list of T with Json.NET; a JSON null gives null, and malformed
 * text throws.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVABEX.Web.Helper.Rest
{
    public static class APIResponse<T>
    {
        public static List<T> GetListResponse(string content)
        {
            return JsonConvert.DeserializeObject<List<T>>(content);
        }

        public static T GetResponse(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }
    }
}

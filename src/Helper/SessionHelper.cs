using System.Web;

namespace ELVABEX.Web.Helper.Helper
{
    public static class SessionHelper
    {
        /// <summary>
        /// The object the ASP.NET session holds under key; default(T) outside a request, without a
        /// session, or when there is no such entry.
        /// </summary>
        public static T SessionGetObject<T>(string key)
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null)
                return default(T);
            return context.Session[key] is T value ? value : default(T);
        }
    }
}

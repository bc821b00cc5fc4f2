/*
 * Runs the ELVABEX repositories without a web server. Main sets up an ASP.NET application domain
 * on the executable's parent folder. Host runs inside that domain and hands HttpRuntime one
 * request for example.axd, with the command-line arguments as its query, then returns the response
 * text for printing. The handler signs in first and stops on refusal. Only after that does it
 * store the user in the session and run the country, state, tracking and menu calls, in that
 * order.
 */
using ELVABEX.Web.BusinessAccessLayer.Repository;
using ELVABEX.Web.BusinessLayer.Implementation;
using ELVABEX.Web.BusinessLayer.Repository;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MenuModel;
using ELVABEX.Web.Models.Model.StateModel;
using ELVABEX.Web.Models.Model.UserModel;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace Example
{
    /// <summary>
    /// Plays the ASP.NET host: runs one request to example.axd with the command line as its query
    /// and prints what the handler wrote.
    /// Usage: Example.exe user=admin password=secret country=Ind userid=7
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // BaseDirectory is trimmed of its trailing separator first; otherwise GetDirectoryName
            // would return the executable's own folder: "/app/bin/" becomes "/app/bin", then
            // "/app".
            string folder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
            // The arguments become the query string, so user=admin and password=secret join to
            // "user=admin&password=secret".
            Console.Write(host.Run(string.Join("&", args)));
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject keeps the instance made by CreateApplicationHost inside the
    /// hosted domain, and Main calls it through a proxy.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string Run(string query)
        {
            StringWriter writer = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("example.axd", query, writer));
            return writer.ToString();
        }
    }

    /// <summary>
    /// Signs in into the session, as the web application does, then runs a few jobs.
    /// </summary>
    public class ExampleHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest q = context.Request;
            HttpResponse w = context.Response;
            // .Result blocks until validation ends; a null user counts as a refused sign-in.
            UserDetails user = new UserRepository().ValidateUser(new Login { UserName = q["user"], Password = q["password"] }).Result;
            if (user == null)
            {
                w.Write("Sign-in refused for " + q["user"] + "\n");
                return;
            }
            // IRequiresSessionState gives this handler a writable session; later reads of the
            // signed-in user must use the same "UserDetailsModel" key.
            context.Session["UserDetailsModel"] = user;
            w.Write("Signed in as " + q["user"] + "\n");

            MasterRepository master = new MasterRepository();
            w.Write("Countries starting with " + q["country"] + ": " + string.Join(", ", master.BindCountryData(0, q["country"]).Select(c => c.COUNTRYNAME)) + "\n");
            string msg = null;
            w.Write("State submitted: " + master.SubmitState(new StateDetails(), ref msg) + ", " + msg + "\n");
            w.Write("Users tracked live: " + new TrackRepository().Getstatus().Count + "\n");

            MenuRepository menus = new MenuRepository();
            // int.Parse throws when userid is missing or not a number, after the earlier lines
            // have already been written.
            int userId = int.Parse(q["userid"]);
            menus.SubmitMenuDetails(new MainMenu { Type = "INSERT", Menuname = "Masters", Menuurl = "/Masters", CreatedBy = userId }, 0, ref msg);
            // The inserted menu's id is found by name: Last takes the final match in the returned
            // list and throws when none matches.
            MainMenu main = menus.GetMainMenuDetails(new MainMenu { Type = "SELECT" }).Last(m => m.Menuname == "Masters");
            menus.Submit_SubMenuDetails(new SubMenuDetails { Type = "INSERT", Submenuname = "Countries", Submenuurl = "/Masters/Country", Mainmenuid = main.MenuId, IsActive = true, CreatedBy = userId }, 0, ref msg);
            SubMenuDetails sub = menus.GetSubMenuDetails(new SubMenuDetails { Type = "SELECT" }).Last(s => s.Submenuname == "Countries");
#pragma warning disable CS0612
            // CS0612 is the warning for using a member marked obsolete; it is silenced only around
            // this call. Id carries the user id, and SubMenuIds carries the new submenu id as
            // text.
            menus.SubmitUserMenuRightsDetails(new UserMenuRightsDetails { Type = "INSERT", Id = userId, MenuID = main.MenuId, SubMenuIds = sub.SubmenuId.ToString(), IsActive = true, CreatedBy = userId }, userId, ref msg);
#pragma warning restore CS0612
            w.Write("Left menu of user " + userId + ":\n");
            // Rows with ParentID 0 print as top-level entries, and the rest are indented beneath
            // them.
            foreach (Menu menu in menus.GetDynamicLeftMenuList(q["userid"], 0))
                w.Write((menu.ParentID == 0 ? "  " : "    ") + menu.MenuName + " (" + menu.PageURL + ")\n");
        }
    }
}

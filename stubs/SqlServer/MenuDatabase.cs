// Part of the SQL Server stand-in: the ELVABEX menu tables, kept in memory, and the stored
// procedures that DLMenu calls, with the parameters it sends and the columns it reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SqlServer
{
    public class ResultSet
    {
        public readonly List<string> Columns = new List<string>();
        public readonly List<Type> Types = new List<Type>();
        public readonly List<object[]> Rows = new List<object[]>();
        public string Message;

        /// <summary>
        /// Columns as name, type pairs: ("MenuId", typeof(int), "Menuname", typeof(string)).
        /// </summary>
        public ResultSet(params object[] columns)
        {
            for (int i = 0; i < columns.Length; i += 2)
            {
                Columns.Add((string)columns[i]);
                Types.Add((Type)columns[i + 1]);
            }
        }
    }

    public class MenuDatabase
    {
        private class MainMenu { public int Id; public string Name, Url; }
        private class SubMenu { public int Id, MainMenuId, CreatedBy; public string Name, Url; public bool IsActive; }
        private class Grant { public int Id, UserId, SubMenuId, MenuId, CreatedBy; public bool IsActive; }

        private readonly List<MainMenu> mainMenus = new List<MainMenu>();
        private readonly List<SubMenu> subMenus = new List<SubMenu>();
        private readonly List<Grant> grants = new List<Grant>();
        private int nextId = 1;

        public ResultSet Run(string procedure, Dictionary<string, object> p)
        {
            lock (this)
            {
                switch (procedure.ToUpperInvariant())
                {
                    case "USP_M_ELVABEX_MENUDATA": return MenuData(p);
                    case "USP_M_ELVABEX_SUBMENUDETAILS": return SubMenuDetails(p);
                    case "USP_M_USERS_MENURIGHTSINFO": return MenuRightsInfo(p);
                    case "USP_M_USERS_CHECKMENURIGHTSINFO": return CheckMenuRightsInfo(p);
                    case "USP_M_ROLES_SGMMENUDYNAMIC": return MenuDynamic(p);
                    // An unknown procedure name gives an empty result set with no columns here,
                    // whereas SQL Server raises an error that the procedure could not be found.
                    default: return new ResultSet();
                }
            }
        }

        private static string Text(Dictionary<string, object> p, string name)
        {
            object value;
            return p.TryGetValue(name, out value) ? value as string : null;
        }

        private static int Number(Dictionary<string, object> p, string name)
        {
            object value;
            return p.TryGetValue(name, out value) && value != null ? Convert.ToInt32(value) : 0;
        }

        private static bool Flag(Dictionary<string, object> p, string name)
        {
            object value;
            return p.TryGetValue(name, out value) && value is bool && (bool)value;
        }

        private ResultSet MenuData(Dictionary<string, object> p)
        {
            ResultSet result = new ResultSet("MenuId", typeof(int), "Menuname", typeof(string));
            string type = Text(p, "@TYPE");
            MainMenu menu = mainMenus.FirstOrDefault(m => m.Id == Number(p, "@MENUID"));
            if (type == "SELECT" || type == "SELECTBYID")
            {
                foreach (MainMenu m in mainMenus.Where(m => type == "SELECT" || m == menu))
                    result.Rows.Add(new object[] { m.Id, m.Name });
            }
            else if (type == "INSERT")
            {
                mainMenus.Add(new MainMenu { Id = nextId++, Name = Text(p, "@MENUNAME"), Url = Text(p, "@MENUURL") });
                result.Message = "Saved Successfully";
            }
            else if (type == "UPDATE" && menu != null)
            {
                menu.Name = Text(p, "@MENUNAME");
                menu.Url = Text(p, "@MENUURL");
                result.Message = "Updated Successfully";
            }
            return result;
        }

        private ResultSet SubMenuDetails(Dictionary<string, object> p)
        {
            ResultSet result = new ResultSet("SubmenuId", typeof(int), "Submenuname", typeof(string), "Submenuurl", typeof(string),
                "Mainmenuid", typeof(int), "MenuName", typeof(string), "IsActive", typeof(bool));
            string type = Text(p, "@Type");
            SubMenu sub = subMenus.FirstOrDefault(s => s.Id == Number(p, "@SubmenuId"));
            if (type == "SELECT" || type == "SELECTBYID")
            {
                foreach (SubMenu s in subMenus.Where(s => type == "SELECT" || s == sub))
                    result.Rows.Add(new object[] { s.Id, s.Name, s.Url, s.MainMenuId, MainMenuName(s.MainMenuId), s.IsActive });
            }
            else if (type == "INSERT" || (type == "UPDATE" && sub != null))
            {
                if (type == "INSERT")
                    subMenus.Add(sub = new SubMenu { Id = nextId++ });
                sub.Name = Text(p, "@Submenuname");
                sub.Url = Text(p, "@Submenuurl");
                sub.MainMenuId = Number(p, "@MainmenuId");
                sub.IsActive = Flag(p, "@IsActive");
                sub.CreatedBy = Number(p, "@CreatedBy");
                result.Message = type == "INSERT" ? "Saved Successfully" : "Updated Successfully";
            }
            return result;
        }

        private ResultSet MenuRightsInfo(Dictionary<string, object> p)
        {
            ResultSet result = new ResultSet("Id", typeof(int), "SubMenuId", typeof(int), "SubMenuName", typeof(string), "MenuId", typeof(int),
                "MenuName", typeof(string), "UserId", typeof(int), "PAdd", typeof(bool), "PView", typeof(bool), "PDelete", typeof(bool), "IsActive", typeof(bool));
            string type = Text(p, "@Type");
            int user = Number(p, "@ID");
            if (type == "SELECT" || type == "SELECTBYID")
            {
                foreach (Grant g in grants.Where(g => type == "SELECT" || g.UserId == user))
                    result.Rows.Add(new object[] { g.Id, g.SubMenuId, SubMenuName(g.SubMenuId), g.MenuId, MainMenuName(g.MenuId), g.UserId, true, true, true, g.IsActive });
            }
            else if (type == "INSERT")
            {
                int menu = Number(p, "@MenuID");
                grants.RemoveAll(g => g.UserId == user && g.MenuId == menu);
                foreach (string id in (Text(p, "@SUBMENUIDS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    grants.Add(new Grant { Id = nextId++, UserId = user, SubMenuId = int.Parse(id.Trim()), MenuId = menu, IsActive = Flag(p, "@IsActive"), CreatedBy = Number(p, "@CreatedBy") });
                result.Message = "Saved Successfully";
            }
            return result;
        }

        private ResultSet CheckMenuRightsInfo(Dictionary<string, object> p)
        {
            ResultSet result = new ResultSet("SubmenuId", typeof(int), "Submenuname", typeof(string), "Submenuurl", typeof(string),
                "MenuId", typeof(int), "MenuName", typeof(string), "CheckedStatus", typeof(bool));
            int menu = Number(p, "@MenuId");
            foreach (SubMenu s in subMenus.Where(s => s.MainMenuId == menu))
                result.Rows.Add(new object[] { s.Id, s.Name, s.Url, menu, MainMenuName(menu), grants.Any(g => g.SubMenuId == s.Id && g.IsActive) });
            return result;
        }

        private ResultSet MenuDynamic(Dictionary<string, object> p)
        {
            ResultSet result = new ResultSet("MenuID", typeof(int), "MenuName", typeof(string), "PageURL", typeof(string), "ParentID", typeof(int));
            int user;
            int.TryParse(Text(p, "@UserID"), out user);
            List<Grant> held = grants.Where(g => g.UserId == user && g.IsActive).ToList();
            foreach (MainMenu m in mainMenus.Where(m => held.Any(g => g.MenuId == m.Id)))
                result.Rows.Add(new object[] { m.Id, m.Name, m.Url, 0 });
            foreach (SubMenu s in subMenus.Where(s => s.IsActive && held.Any(g => g.SubMenuId == s.Id)))
                result.Rows.Add(new object[] { s.Id, s.Name, s.Url, s.MainMenuId });
            return result;
        }

        private string MainMenuName(int id)
        {
            return mainMenus.Where(m => m.Id == id).Select(m => m.Name).FirstOrDefault();
        }

        private string SubMenuName(int id)
        {
            return subMenus.Where(s => s.Id == id).Select(s => s.Name).FirstOrDefault();
        }
    }
}

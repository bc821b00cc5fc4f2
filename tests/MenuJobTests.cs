/*
 * Exercises MenuRepository against the SQL Server listener that the shared Services collection
 * starts. It covers main menus, submenus, per-user menu rights and the left menu built from those
 * rights. Helpers save a row through a Submit method with Type "INSERT", then read it back by name
 * with a "SELECT" call, so later steps can use the generated ids. The lookups use Single, which
 * throws if two rows share a name, so each test uses its own menu names. One test briefly swaps
 * the static connection string to check the failure message.
 */
using ELVABEX.Web.BusinessAccessLayer.Repository;
using ELVABEX.Web.BusinessLayer.Repository.DataBase.Constants;
using ELVABEX.Web.Models.Model.MenuModel;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ELVABEX.Web.BusinessLayer.Tests
{
    /// <summary>
    /// Joining the Services collection makes xUnit create the shared fixture, which starts the SQL
    /// Server listener, before these tests run. It also keeps them from running in parallel with
    /// the REST test classes, which matters while the static connection string is swapped.
    /// </summary>
    [Collection("Services")]
    public class MenuJobTests
    {
        private readonly MenuRepository menus = new MenuRepository();
        /// <summary>
        /// Receives the message from the ref-parameter submits; xUnit builds a new instance per
        /// test, so it starts null in each test.
        /// </summary>
        private string msg;

        /// <summary>
        /// Inserts a main menu whose URL is "/" plus the name and returns the row read back through
        /// SELECT, so the caller gets the database-assigned MenuId.
        /// </summary>
        private MainMenu SaveMainMenu(string name)
        {
            Assert.True(menus.SubmitMenuDetails(new MainMenu { Type = "INSERT", Menuname = name, Menuurl = "/" + name, CreatedBy = 1 }, 0, ref msg));
            return menus.GetMainMenuDetails(new MainMenu { Type = "SELECT" }).Single(m => m.Menuname == name);
        }

        /// <summary>
        /// Inserts an active submenu under the given main menu, with URL "/" plus the name, and
        /// returns it read back by name to obtain its SubmenuId.
        /// </summary>
        private SubMenuDetails SaveSubMenu(MainMenu main, string name)
        {
            Assert.True(menus.Submit_SubMenuDetails(new SubMenuDetails { Type = "INSERT", Submenuname = name, Submenuurl = "/" + name, Mainmenuid = main.MenuId, IsActive = true, CreatedBy = 1 }, 0, ref msg));
            return menus.GetSubMenuDetails(new SubMenuDetails { Type = "SELECT" }).Single(s => s.Submenuname == name);
        }

        [Fact]
        public void MainMenus()
        {
            Assert.True(menus.SubmitMenuDetails(new MainMenu { Type = "INSERT", Menuname = "Masters", Menuurl = "/Masters", CreatedBy = 1 }, 0, ref msg));
            Assert.Equal("Saved Successfully", msg);
            MainMenu saved = menus.GetMainMenuDetails(new MainMenu { Type = "SELECT" }).Single(m => m.Menuname == "Masters");
            // SELECTBYID with the id found by the list lookup must return exactly one row,
            // carrying the same name.
            Assert.Equal("Masters", menus.GetMainMenuDetails(new MainMenu { Type = "SELECTBYID", MenuId = saved.MenuId }).Single().Menuname);
        }

        [Fact]
        public void SubMenus()
        {
            MainMenu main = SaveMainMenu("Reports");
            Assert.True(menus.Submit_SubMenuDetails(new SubMenuDetails { Type = "INSERT", Submenuname = "SOS", Submenuurl = "/Reports/SOS", Mainmenuid = main.MenuId, IsActive = true, CreatedBy = 1 }, 0, ref msg));
            Assert.Equal("Saved Successfully", msg);
            SubMenuDetails sub = menus.GetSubMenuDetails(new SubMenuDetails { Type = "SELECT" }).Single(s => s.Submenuname == "SOS");
            SubMenuDetails byId = menus.GetSubMenuDetails(new SubMenuDetails { Type = "SELECTBYID", SubmenuId = sub.SubmenuId }).Single();
            // The SELECTBYID row also carries the parent's MenuName, here "Reports", so the lookup
            // resolves the submenu's main menu; the two object arrays are compared element by
            // element.
            Assert.Equal(new object[] { "/Reports/SOS", main.MenuId, "Reports", true }, new object[] { byId.Submenuurl, byId.Mainmenuid, byId.MenuName, byId.IsActive });
        }

        [Fact]
        public void UserMenuRights()
        {
            MainMenu main = SaveMainMenu("Tracking");
            SubMenuDetails live = SaveSubMenu(main, "Live");
            // Offline is saved but not granted, so the rights check below can tell granted from
            // ungranted submenus.
            SaveSubMenu(main, "Offline");
#pragma warning disable CS0612
            // SubMenuIds takes the ids as a string; here the single id of Live is granted to user
            // 21, and the method returns its result message rather than a bool.
            Assert.Equal("Saved Successfully", menus.SubmitUserMenuRightsDetails(new UserMenuRightsDetails { Type = "INSERT", Id = 21, MenuID = main.MenuId, SubMenuIds = live.SubmenuId.ToString(), IsActive = true, CreatedBy = 1 }, 21, ref msg));
#pragma warning restore CS0612
            UserMenuRightsDetails right = menus.UserMenuRightsDetails(new UserMenuRightsDetails { Type = "SELECTBYID", Id = 21 }).Single();
            // The rights row for user 21 names both the submenu and its main menu, and has the
            // view permission and the active flag set.
            Assert.Equal(new object[] { live.SubmenuId, "Live", main.MenuId, "Tracking", 21, true, true }, new object[] { right.SubMenuID, right.SubMenuName, right.MenuID, right.MenuName, right.UserId, right.PView, right.IsActive });
            // Lists every submenu of the main menu, with CheckedStatus marking the granted ones:
            // Live is checked, while Offline is listed but unchecked, in that order.
            List<Menu_SubMenu> check = menus.CHECKSUBMENURIGHTSINFO(new MainMenu { MenuId = main.MenuId });
            Assert.Equal(new[] { "Live" }, check.Where(s => s.CheckedStatus).Select(s => s.Submenuname));
            Assert.Equal(new[] { "Live", "Offline" }, check.Select(s => s.Submenuname));
            // Keeps the static connection string so the finally block can restore it, since every
            // later database call in the process reads the same value.
            string conString = AppKey.DbConnectionString;
            // The one-second connect timeout keeps the failing connection attempt short.
            AppKey.DbConnectionString = "Data Source=127.0.0.1,1;User ID=elvabex;Password=elvabex;Connect Timeout=1";
            try
            {
#pragma warning disable CS0612
                // When the connection fails, SubmitUserMenuRightsDetails returns this fixed error
                // text instead of throwing.
                Assert.Equal("{'Result':'e' ,'Message':'Internal Server Error. Please try again' }", menus.SubmitUserMenuRightsDetails(new UserMenuRightsDetails { Type = "INSERT" }, 21, ref msg));
#pragma warning restore CS0612
            }
            finally { AppKey.DbConnectionString = conString; }
        }

        [Fact]
        public void LeftMenuOfAUser()
        {
            MainMenu main = SaveMainMenu("Dashboard");
            SubMenuDetails sub = SaveSubMenu(main, "Figures");
#pragma warning disable CS0612
            // The return value is not checked here; the left-menu query below shows whether the
            // grant took effect.
            menus.SubmitUserMenuRightsDetails(new UserMenuRightsDetails { Type = "INSERT", Id = 31, MenuID = main.MenuId, SubMenuIds = sub.SubmenuId.ToString(), IsActive = true, CreatedBy = 1 }, 31, ref msg);
#pragma warning restore CS0612
            List<Menu> left = menus.GetDynamicLeftMenuList("31", 0).ToList();
            // The main menu comes first with ParentID 0, followed by its granted submenu, whose
            // ParentID is the main menu's id. Each entry is formatted as name:parent:url so the
            // list compares in one assertion.
            Assert.Equal(new[] { "Dashboard:0:/Dashboard", "Figures:" + main.MenuId + ":/Figures" }, left.Select(m => m.MenuName + ":" + m.ParentID + ":" + m.PageURL));
            // User 32 was granted nothing, so its left menu is empty.
            Assert.Empty(menus.GetDynamicLeftMenuList("32", 0));
        }

        [Fact]
        public void EmptyProcedureMessageFailsTheSave()
        {
            msg = "before";
            // An unrecognised Type makes the save fail, and SubmitMenuDetails overwrites msg with
            // an empty string.
            Assert.False(menus.SubmitMenuDetails(new MainMenu { Type = "UNKNOWN", Menuname = "x", Menuurl = "x" }, 0, ref msg));
            Assert.Equal("", msg);
            msg = "before";
            Assert.False(menus.Submit_SubMenuDetails(new SubMenuDetails { Type = "UNKNOWN", Submenuname = "x", Submenuurl = "x" }, 0, ref msg));
            // Submit_SubMenuDetails fails the same way but leaves msg as it was.
            Assert.Equal("before", msg);
        }
    }
}

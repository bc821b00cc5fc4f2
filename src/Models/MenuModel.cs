/*
 * Holds menu data. Menu is one left-menu row, and Program treats ParentID 0 as top level.
 * MainMenu, SubMenuDetails and UserMenuRightsDetails serve as both request and result: Type names
 * the operation, and Message carries a reply.
 */
namespace ELVABEX.Web.Models.Model.MenuModel
{
    public class Menu
    {
        public int MenuID { get; set; }
        public string MenuName { get; set; }
        public string MenuURL { get; set; }
        public string PageURL { get; set; }
        public int ParentID { get; set; }
    }

    public class MainMenu
    {
        public int MenuId { get; set; }
        public string Menuname { get; set; }
        public string Menuurl { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Names the operation, such as "INSERT" or "SELECT" as Program sends them.
        /// </summary>
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public class SubMenuDetails
    {
        public int SubmenuId { get; set; }
        public string Submenuname { get; set; }
        public string Submenuurl { get; set; }
        public int Mainmenuid { get; set; }
        public string MenuName { get; set; }
        public bool IsActive { get; set; }
        public string Type { get; set; }
        public int CreatedBy { get; set; }
        public string Message { get; set; }
    }

    public class Menu_SubMenu
    {
        public int SubmenuId { get; set; }
        public string Submenuname { get; set; }
        public string Submenuurl { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public bool CheckedStatus { get; set; }
    }

    public class UserMenuRightsDetails
    {
        /// <summary>
        /// When granting rights, Program fills Id with the user id and leaves UserId unset.
        /// </summary>
        public int Id { get; set; }
        public int SubMenuID { get; set; }
        public string SubMenuName { get; set; }
        public int MenuID { get; set; }
        public string MenuName { get; set; }
        public int UserId { get; set; }
        public bool PAdd { get; set; }
        public bool PView { get; set; }
        public bool PDelete { get; set; }
        public bool IsActive { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Submenu ids as text; Program sends a single id, as in "12".
        /// </summary>
        public string SubMenuIds { get; set; }
        public int CreatedBy { get; set; }
        public string Message { get; set; }
    }

    public class MenuRes
    {
        public string Message { get; set; }
    }
}

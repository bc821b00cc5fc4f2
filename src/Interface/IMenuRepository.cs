/*
 * Menu contract: builds a user's left menu from user ID and role, and lists and saves main menus,
 * submenus and per-user menu rights. Saves return a bool, or a string for rights, and each passes
 * a message back by ref.
 */
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MenuModel;
using System.Collections.Generic;

namespace ELVABEX.Web.BusinessLayer.Interface
{
    public interface IMenuRepository
    {
        IEnumerable<Menu> GetDynamicLeftMenuList(string userId, int roleid);


        List<MainMenu> GetMainMenuDetails(MainMenu model);
        bool SubmitMenuDetails(MainMenu _model, int MenuId, ref string Msg);



        List<SubMenuDetails> GetSubMenuDetails(SubMenuDetails subMenu);
        bool Submit_SubMenuDetails(SubMenuDetails model, int SubmenuId, ref string Msg);


        string SubmitUserMenuRightsDetails(UserMenuRightsDetails _model, int ID, ref string Msg);

        List<Menu_SubMenu> CHECKSUBMENURIGHTSINFO(MainMenu model);
        List<UserMenuRightsDetails> UserMenuRightsDetails(UserMenuRightsDetails _userMenuRightsDetails);
    }
}

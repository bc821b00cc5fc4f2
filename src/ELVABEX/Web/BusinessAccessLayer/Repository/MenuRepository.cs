/*
 * Menu data access for the web layer. Each method forwards its arguments to a static DLMenu method
 * and returns that result. GetDynamicLeftMenuList is the only method that catches exceptions;
 * every other method lets them reach the caller.
 */
using ELVABEX.Web.BusinessLayer.Interface;
using ELVABEX.Web.BusinessLayer.Repository.DataBase;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MenuModel;
using System.Collections.Generic;

namespace ELVABEX.Web.BusinessAccessLayer.Repository
{
    public class MenuRepository : IMenuRepository
    {
        private readonly List<SubMenuDetails> objList;
        public MenuRepository()
        {
            objList = new List<SubMenuDetails>();
        }
        /// <summary>
        /// Returns null both when DLMenu.GetMenus returns null and when it throws, so callers must
        /// handle null rather than expect an empty sequence.
        /// </summary>
        public IEnumerable<Menu> GetDynamicLeftMenuList(string userid, int roleid)
        {
            IEnumerable<Menu> data = null;
            MenuRes res = new MenuRes();
            try
            {
                data = DLMenu.GetMenus(userid, roleid);
                if (data == null) 
                {
                    res.Message = "Not Found";
                }
            }
            catch (System.Exception exc)
            {
                // Only the exception message and this method's name are logged. The stack trace is
                // dropped, and the exception is not rethrown.
                FrameworkLog.Logger.Error(exc.Message + ":- ", nameof(GetDynamicLeftMenuList));
            }
            return data;
        }
        public List<MainMenu> GetMainMenuDetails(MainMenu model)
        {

            return DLMenu.DAL_ShowMainMenuDetails(model);
        }
        /// <summary>
        /// Msg is passed by ref so the data layer can hand back a message along with the boolean
        /// outcome.
        /// </summary>
        public bool SubmitMenuDetails(MainMenu _model, int MenuId, ref string Msg)
        {
            return DLMenu.DAL_SP_M_MAINMENU(_model, MenuId, ref Msg);
        }
        public List<SubMenuDetails> GetSubMenuDetails(SubMenuDetails subMenu)
        {
            return DLMenu.GetSubMenuDetails(subMenu);

        }
        /// <summary>
        /// Uses the same ref Msg pattern as SubmitMenuDetails.
        /// </summary>
        public bool Submit_SubMenuDetails(SubMenuDetails model, int SubmenuId, ref string Msg)
        {
            return DLMenu.DAL_Submit_SubMenuDetails(model, SubmenuId, ref Msg);
        }
        [System.Obsolete]
        public string SubmitUserMenuRightsDetails(UserMenuRightsDetails _model, int ID, ref string Msg)
        {
            return DLMenu.DAL_Submit_USP_M_USERS_MENURIGHTSINFO(_model, ID, ref Msg);
        }
        public List<Menu_SubMenu> CHECKSUBMENURIGHTSINFO(MainMenu model)
        {
            return DLMenu.DAL_USERS_CHECKSUBMENURIGHTSINFO(model);
        }

        public List<UserMenuRightsDetails> UserMenuRightsDetails(UserMenuRightsDetails _userMenuRightsDetails)
        {
            return DLMenu.DAL_UserMenuRightsDetails(_userMenuRightsDetails);
        }

    }
}

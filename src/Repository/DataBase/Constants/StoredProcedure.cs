/*
 * Keeps bracketed, dbo-schema stored procedure names for the menu and menu-rights queries in
 * static fields, so they are referenced by field name rather than as string literals.
 */
namespace ELVABEX.Web.BusinessLayer.Repository.DataBase.Constants
{
    public static class StoredProcedure
    {
        public static string GetDynamicleftMenus = "[dbo].[USP_M_ROLES_SGMMENUDYNAMIC]";
        public static string USP_M_MENUDATA = "[dbo].[USP_M_ELVABEX_MENUDATA]";
        public static string GetSubmit_SubMenuDetails = "[dbo].[USP_M_ELVABEX_SUBMENUDETAILS]";

        #region MENUS MODULE
        public static string GetUSERS_MENURIGHTSINFO = "[dbo].[USP_M_USERS_MENURIGHTSINFO]";


        #endregion

    }
}

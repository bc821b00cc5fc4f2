/*
 * Reads and writes menu, submenu and per-user menu-rights data in SQL Server through stored
 * procedures, using the connection string from AppKey. Reads either stream rows from
 * SqlHelper.ExecuteReader or load a DataTable through Datautility, then map each row to a model. A
 * Type value on the input model picks which procedure parameters are sent. Writes send the model's
 * fields plus a 100-character @MESSAGE output parameter and treat non-empty message text as
 * success. Every read except GetSubMenuDetails logs failures and returns null, so callers have to
 * check for null as well as for an empty list.
 */
using Microsoft.ApplicationBlocks.Data;
using ELVABEX.Web.BusinessLayer.Repository.DataBase.Constants;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MenuModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Data.SqlClient;

namespace ELVABEX.Web.BusinessLayer.Repository.DataBase
{
    public static class DLMenu
    {
        public static IList<Menu> GetMenus(string UserId,int RoleIds)
        {
            List<Menu> userMenus = new List<Menu>();
            List<SqlParameter> col_Parameters = new List<SqlParameter>();
            col_Parameters.Add(new SqlParameter("@UserID",UserId));
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(AppKey.DbConnectionString, CommandType.StoredProcedure, StoredProcedure.GetDynamicleftMenus, col_Parameters.ToArray()))
                {
                    while (reader.Read())
                    { 
                        // Numeric columns go through ToString and then Convert.ToInt32. A NULL
                        // MenuID or ParentID reads as "", which makes Convert.ToInt32 throw
                        // FormatException, and the catch below turns the whole result into null.
                        var menu = new Menu
                        {
                            MenuID = Convert.ToInt32(reader["MenuID"].ToString()),
                            MenuName = reader["MenuName"].ToString(),
                            MenuURL = reader["PageURL"].ToString(),
                            PageURL = reader["PageURL"].ToString(),
                            ParentID = Convert.ToInt32(reader["ParentID"].ToString()),
                        };
                        userMenus.Add(menu);
                    }
                }
            }
            catch (Exception exc)
            {
                // A failed read gives null, as the other reads here do, not a partial or empty list.
                userMenus = null;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);
            }
            return userMenus;
        }
        /// <summary>
        /// Returns an empty list when the procedure yields no rows and null when anything throws.
        /// The DataTable is disposed in the finally block either way.
        /// </summary>
        public static List<MainMenu> DAL_ShowMainMenuDetails(MainMenu _mainMenus)
        {
            List<MainMenu> ColMainmenus = new List<MainMenu>();
            DataTable dt = new DataTable();
            Datautility dal = new Datautility();

            try
            {
                // "SELECTBYID" also sends @MENUID to fetch a single menu. Any other Type sends
                // @TYPE alone, and the procedure decides what that Type returns.
                if (_mainMenus.Type == "SELECTBYID")
                {
                    SqlParameter[] commandParameters = new SqlParameter[]{
                        new SqlParameter("@TYPE", _mainMenus.Type),
                        new SqlParameter("@MENUID", _mainMenus.MenuId)
                    };
                    dt = dal.GetDataUsingProcedure("[USP_M_ELVABEX_MENUDATA]", commandParameters);
                }
                else
                {
                    SqlParameter[] commandParameters = new SqlParameter[]{
                        new SqlParameter("@TYPE", _mainMenus.Type),

                    };
                    dt = dal.GetDataUsingProcedure("[USP_M_ELVABEX_MENUDATA]", commandParameters);
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // An empty MenuId maps to 0; otherwise the cell is converted, so a cell of
                        // 12 gives 12 and a NULL, which reads as "", gives 0. A NULL Menuname
                        // arrives as DBNull, which Convert.ToString turns into "".
                        ColMainmenus.Add(new MainMenu()
                        {
                            MenuId = Convert.ToInt32(dr["MenuId"].ToString() == string.Empty ? 0 : dr["MenuId"]),
                            Menuname = dr["Menuname"] == null ? "" : Convert.ToString(dr["Menuname"]),
                        });
                    }
                }

            }
            catch (Exception exc)
            {
                ColMainmenus = null;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);

            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }

            return ColMainmenus;
        }
        public static bool DAL_SP_M_MAINMENU(MainMenu model, int MenuId, ref string Msg)
        {
            bool result = false;
            try
            {
                List<SqlParameter> col_Parameters = new List<SqlParameter>();
                col_Parameters.Add(new SqlParameter("@TYPE", model.Type));
                col_Parameters.Add(new SqlParameter("@MENUID", model.MenuId));
                col_Parameters.Add(new SqlParameter("@MENUNAME", model.Menuname));
                col_Parameters.Add(new SqlParameter("@MENUURL", model.Menuurl));
                col_Parameters.Add(new SqlParameter("@CreatedBy", model.CreatedBy));
                // @MESSAGE must stay the sixth parameter, because it is read back by index 5.
                // Adding a parameter before it means changing index 5 on both following lines.
                col_Parameters.Add(new SqlParameter("@MESSAGE", SqlDbType.VarChar, 100, ParameterDirection.Output, false, 10, 0, "", DataRowVersion.Proposed, 0));
                col_Parameters[5].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(AppKey.DbConnectionString, CommandType.StoredProcedure, StoredProcedure.USP_M_MENUDATA, col_Parameters.ToArray());
                // An output the procedure never set comes back as DBNull, and Convert.ToString
                // turns that into "". That case takes the false branch.
                string result_Message = Convert.ToString(col_Parameters[5].Value);
                if (result_Message != string.Empty)
                {
                    model.Message = result_Message;
                    Msg = result_Message;
                    result = true;
                }
                else
                {
                    result = false;
                    model.Message = "";
                    Msg = "";
                }
            }
            catch (Exception exc)
            {
                result = false;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);
            }
            return result;
        }
        /// <summary>
        /// Marked obsolete. It reads submenus over its own SqlConnection instead of SqlHelper and
        /// has no catch, so database errors reach the caller.
        /// </summary>
        [Obsolete]
        public static List<SubMenuDetails> GetSubMenuDetails(SubMenuDetails subMenu)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationSettings.AppSettings["ConString"].ToString()))
            {
                if (conn.State == ConnectionState.Closed && conn != null) { conn.Open(); }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "USP_M_ELVABEX_SUBMENUDETAILS";
                // Gives the procedure up to 300 seconds before the command times out.
                cmd.CommandTimeout = 300;
                cmd.Connection = conn;

                // "SELECTBYID" adds @SubmenuId to fetch one submenu. Any other Type sends @Type
                // alone.
                if (subMenu.Type == "SELECTBYID")
                {
                    cmd.Parameters.Add(new SqlParameter("@Type", subMenu.Type));
                    cmd.Parameters.Add(new SqlParameter("@SubmenuId", subMenu.SubmenuId));
                }
                else
                {
                    cmd.Parameters.Add(new SqlParameter("@Type", subMenu.Type));
                }

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    List<SubMenuDetails> ColSubmenu = new List<SubMenuDetails>();
                    while (reader.Read())
                    {
                        ColSubmenu.Add(new SubMenuDetails()
                        {
                            SubmenuId = reader["SubmenuId"] == null ? 0 : Convert.ToInt32(reader["SubmenuId"]),
                            Submenuname = reader["Submenuname"] == null ? "" : Convert.ToString(reader["Submenuname"]),
                            Submenuurl = reader["Submenuurl"] == null ? "" : Convert.ToString(reader["Submenuurl"]),
                            Mainmenuid = reader["Mainmenuid"] == null ? 0 : Convert.ToInt32(reader["Mainmenuid"]),
                            MenuName = reader["MenuName"] == null ? "" : Convert.ToString(reader["MenuName"]),
                            IsActive = reader["IsActive"] == null ? true : Convert.ToBoolean(reader["IsActive"]),
                        });
                    }

                    // Closes the connection before returning the list. The enclosing using blocks
                    // also dispose the reader and the connection on any exit.
                    if (conn.State == ConnectionState.Open) { conn.Close(); }
                    return ColSubmenu;
                }
            }



        }
        public static bool DAL_Submit_SubMenuDetails(SubMenuDetails model, int SubmenuId, ref string Msg)
        {
            bool result = false;
            try
            {
                List<SqlParameter> col_Parameters = new List<SqlParameter>();

                col_Parameters.Add(new SqlParameter("@Type", model.Type));
                col_Parameters.Add(new SqlParameter("@SubmenuId", model.SubmenuId));
                col_Parameters.Add(new SqlParameter("@Submenuname", model.Submenuname));
                col_Parameters.Add(new SqlParameter("@Submenuurl", model.Submenuurl));
                col_Parameters.Add(new SqlParameter("@MainmenuId", model.Mainmenuid));
                col_Parameters.Add(new SqlParameter("@IsActive", model.IsActive));
                col_Parameters.Add(new SqlParameter("@CreatedBy", model.CreatedBy));
                col_Parameters.Add(new SqlParameter("@MESSAGE", SqlDbType.VarChar, 100, ParameterDirection.Output, false, 10, 0, "", DataRowVersion.Proposed, 0));
                col_Parameters[7].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(AppKey.DbConnectionString, CommandType.StoredProcedure, StoredProcedure.GetSubmit_SubMenuDetails, col_Parameters.ToArray());

                string result_Message = Convert.ToString(col_Parameters[7].Value);

                if (result_Message != string.Empty)
                {
                    model.Message = result_Message;
                    Msg = result_Message;
                    result = true;
                }
                else
                {
                    result = false;
                    model.Message = "";
                }
            }
            catch (Exception exc)
            {
                result = false;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);
            }
            return result;
        }
        public static string DAL_Submit_USP_M_USERS_MENURIGHTSINFO(UserMenuRightsDetails model, int ID, ref string Msg)
        {
            // This local supplies only the error texts. The method returns model.Message, which
            // every branch below sets.
            string result = "{'Result':'e' ,'Message':'Internal Server Error. Please try again' }";
            try
            {
                List<SqlParameter> col_Parameters = new List<SqlParameter>();
                col_Parameters.Add(new SqlParameter("@Type", model.Type));
                col_Parameters.Add(new SqlParameter("@ID", model.Id));
                col_Parameters.Add(new SqlParameter("@SUBMENUIDS", model.SubMenuIds));
                col_Parameters.Add(new SqlParameter("@MenuID", model.MenuID));
                col_Parameters.Add(new SqlParameter("@IsActive", model.IsActive));
                col_Parameters.Add(new SqlParameter("@CreatedBy", model.CreatedBy));
                col_Parameters.Add(new SqlParameter("@MESSAGE", SqlDbType.VarChar, 100, ParameterDirection.Output, false, 10, 0, "", DataRowVersion.Proposed, 0));
                // @MESSAGE is the seventh parameter and is read back by index 6, so the two
                // indexes must move together with the parameter order.
                col_Parameters[6].Direction = ParameterDirection.Output;
                SqlHelper.ExecuteNonQuery(AppKey.DbConnectionString, CommandType.StoredProcedure, StoredProcedure.GetUSERS_MENURIGHTSINFO, col_Parameters.ToArray());
                string result_Message = Convert.ToString(col_Parameters[6].Value);
                if (result_Message != string.Empty)
                {
                    model.Message = result_Message;
                    Msg = result_Message;
                }
                else
                {
                    // An empty @MESSAGE is reported with its own retry text, distinct from the
                    // exception text.
                    result = "{'Result':'e' ,'Message':'Please try again...' }";
                    model.Message = result;
                    Msg = result;
                }

            }
            catch (Exception exc)
            {
                // The caller gets the default text; the error itself goes to the log only.
                result = "{'Result':'e' ,'Message':'Internal Server Error. Please try again' }";
                model.Message = result;
                Msg = result;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);

            }
            return model.Message;
        }
        public static List<Menu_SubMenu> DAL_USERS_CHECKSUBMENURIGHTSINFO(MainMenu model)
        {
            List<Menu_SubMenu> ColSubmenus = new List<Menu_SubMenu>();
            DataTable dt = new DataTable();
            try
            {
                Datautility dal = new Datautility();
                SqlParameter[] commandParameters = new SqlParameter[]{
                    new SqlParameter("@MenuId", model.MenuId)
                };
                // Procedure names in the reads are literals here, while the writes take theirs
                // from StoredProcedure constants.
                dt = dal.GetDataUsingProcedure("[USP_M_USERS_CHECKMENURIGHTSINFO]", commandParameters);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id columns use the empty-to-0 rule, so a NULL SubmenuId or MenuId
                        // becomes 0. Text columns fall back to "" through Convert.ToString.
                        ColSubmenus.Add(new Menu_SubMenu()
                        {
                            SubmenuId = Convert.ToInt32(dr["SubmenuId"].ToString() == string.Empty ? 0 : dr["SubmenuId"]),
                            Submenuname = dr["Submenuname"] == null ? "" : Convert.ToString(dr["Submenuname"]),
                            Submenuurl = dr["Submenuurl"] == null ? "" : Convert.ToString(dr["Submenuurl"]),
                            MenuId = Convert.ToInt32(dr["MenuId"].ToString() == string.Empty ? 0 : dr["MenuId"]),
                            MenuName = dr["MenuName"] == null ? "" : Convert.ToString(dr["MenuName"]),
                            CheckedStatus = dr["CheckedStatus"] == null ? false : Convert.ToBoolean(dr["CheckedStatus"]),


                        });
                    }
                }

            }
            catch (Exception exc)
            {

                ColSubmenus = null;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);

            }
            finally
            {
                if (dt != null)
                dt.Dispose();
            }
            return ColSubmenus;
        }
        public static List<UserMenuRightsDetails> DAL_UserMenuRightsDetails(UserMenuRightsDetails _userMenuRightsDetails)
        {
            List<UserMenuRightsDetails> ColUserMenuRights = new List<UserMenuRightsDetails>();
            DataTable dt = new DataTable();
            try
            {
                Datautility dal = new Datautility();
                if (_userMenuRightsDetails.Type == "SELECTBYID")
                {
                    SqlParameter[] commandParameters = new SqlParameter[]{
                        new SqlParameter("@Type", _userMenuRightsDetails.Type),
                        new SqlParameter("@ID", _userMenuRightsDetails.Id)
                    };
                    dt = dal.GetDataUsingProcedure("[USP_M_USERS_MENURIGHTSINFO]", commandParameters);
                }
                else
                {
                    SqlParameter[] commandParameters = new SqlParameter[]{
                        new SqlParameter("@Type", _userMenuRightsDetails.Type),

                    };
                    dt = dal.GetDataUsingProcedure("[USP_M_USERS_MENURIGHTSINFO]", commandParameters);
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Ids follow the same empty-to-0 rule, so a NULL UserId becomes 0. The
                        // flags are converted directly from the cell with Convert.ToBoolean.
                        ColUserMenuRights.Add(new UserMenuRightsDetails()
                        {
                            Id = Convert.ToInt32(dr["Id"].ToString() == string.Empty ? 0 : dr["Id"]),
                            SubMenuID = Convert.ToInt32(dr["SubMenuId"].ToString() == string.Empty ? 0 : dr["SubMenuId"]),
                            SubMenuName = dr["SubMenuName"] == null ? "" : Convert.ToString(dr["SubMenuName"]),
                            MenuID = Convert.ToInt32(dr["MenuId"].ToString() == string.Empty ? 0 : dr["MenuId"]),
                            MenuName = dr["MenuName"] == null ? "" : Convert.ToString(dr["MenuName"]),
                            UserId = Convert.ToInt32(dr["UserId"].ToString() == string.Empty ? 0 : dr["UserId"]),                            
                            PAdd = dr["PAdd"] == null ? false : Convert.ToBoolean(dr["PAdd"]),
                            PView = dr["PView"] == null ? false : Convert.ToBoolean(dr["PView"]),
                            PDelete = dr["PDelete"] == null ? false : Convert.ToBoolean(dr["PDelete"]),
                            IsActive = dr["IsActive"] == null ? false : Convert.ToBoolean(dr["IsActive"]),

                        });
                    }
                }
            }
            catch (Exception exc)
            {
                // As in the other reads, a failure discards any rows already mapped and returns
                // null.
                ColUserMenuRights = null;
                FrameworkLog.Logger.Error(exc.Message + ":- ", MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
            return ColUserMenuRights;
        }
    }
}

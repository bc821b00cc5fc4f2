/*
 * Holds the database connection string, read once from the ConString app setting when the class is
 * first used, plus a connection-type enum.
 */
using System.Configuration;
using System.Web;


namespace ELVABEX.Web.BusinessLayer.Repository.DataBase.Constants
{
    public static class AppKey
    {
        #region Properties
        public static string DbConnectionString = ConfigurationSettings.AppSettings["ConString"].ToString();
       
        public enum ConnType
        {
            ERP_PayRoll = 0,
            Repcentral = 1
        }    
        #endregion      
    }

}

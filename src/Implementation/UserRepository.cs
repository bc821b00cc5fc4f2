using Newtonsoft.Json;
using ELVABEX.Web.BusinessLayer.Interface;
using ELVABEX.Web.Helper.Helper;
using ELVABEX.Web.Helper.Rest;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.KYCModel;
using ELVABEX.Web.Models.Model.UserModel;
using System;
using System.Configuration;
using System.Data.SqlClient;
namespace ELVABEX.Web.BusinessLayer.Implementation
{
    public class UserRepository : IUserRepository
    {
        #region Initialization
        /// <summary>
        /// Read once when the type is first used; a missing APIURL key throws on ToString and makes
        /// the type fail to initialize.
        /// </summary>
        static string APIURL = ConfigurationManager.AppSettings["APIURL"].ToString();
        #endregion

        #region Read
        /// <summary>
        /// Returns null when the login call is not OK or throws; callers must treat null as a
        /// failed sign-in.
        /// </summary>
        public async System.Threading.Tasks.Task<UserDetails> ValidateUser(Login loginModel)
        {
            FrameworkLog.Logger.Info("API Start.................");
            FrameworkLog.Logger.Info("API URL :................." + APIURL);
            UserDetails userDetailsWithToken = null;
            try
            {
                var response = APIExecutor<Login>.Post(APIURL + "Auth/login", loginModel);
                if (response?.StatusCode == System.Net.HttpStatusCode.OK)
                    userDetailsWithToken = APIResponse<UserDetails>.GetResponse(response.Content);
                // If Post returned null this line throws, the catch swallows it, and null is
                // returned.
                FrameworkLog.Logger.Info("API Run Done :................." + response.StatusCode.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            FrameworkLog.Logger.Info("API Ed Done :.................");
            return userDetailsWithToken;
        }  
        #endregion
    }
}

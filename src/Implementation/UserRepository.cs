/*
 * Calls a REST API on behalf of the signed-in user: it logs a user in, lists user records and
 * submits user changes, each by posting a model to an endpoint built from the configured base URL.
 * The constructor takes the bearer token from the user object kept in session, and the two
 * user-record calls pass that token; login passes none. A missing response or any status other
 * than HTTP 200 gives null or false.
 */
using Newtonsoft.Json;
using ELVABEX.Web.BusinessLayer.Interface;
using ELVABEX.Web.Helper.Helper;
using ELVABEX.Web.Helper.Rest;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.UserModel;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Data.SqlClient;
namespace ELVABEX.Web.BusinessLayer.Implementation
{
    public class UserRepository : IUserRepository
    {
        #region Initialization
        /// <summary>
        /// Read once, when the type is first used. Endpoint paths are appended to it with no
        /// separator added, so "Auth/login" joins correctly only if the configured value ends with
        /// one.
        /// </summary>
        static string APIURL = ConfigurationManager.AppSettings["APIURL"].ToString();
        public string Token = string.Empty;
        protected UserDetails userDetails { get; set; }
        /// <summary>
        /// With no user in session, Token stays empty and the token-carrying calls are passed that
        /// empty value; ValidateUser does not use the token.
        /// </summary>
        public UserRepository()
        {
            if (SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel") != null)
            {
                userDetails = SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel");
                Token = userDetails.Token;
            }
        }
        #endregion

        #region Read
        public async System.Threading.Tasks.Task<UserDetails> ValidateUser(Login loginModel)
        {
            FrameworkLog.Logger.Info("API Start.................");
            FrameworkLog.Logger.Info("API URL :................." + APIURL);
            UserDetails userDetailsWithToken = null;
            try
            {
                var response = APIExecutor<Login>.Post(APIURL + "Auth/login", loginModel);
                // A null response or a non-200 status leaves the result null, as does an
                // exception, which is logged in the catch below.
                if (response?.StatusCode == System.Net.HttpStatusCode.OK)
                    userDetailsWithToken = APIResponse<UserDetails>.GetResponse(response.Content);
                FrameworkLog.Logger.Info("API Run Done :................." + response.StatusCode.ToString());
            }
            catch (Exception e)
            {
                FrameworkLog.Logger.Error(e.Message + ":- ", nameof(ValidateUser));
            }
            FrameworkLog.Logger.Info("API Ed Done :.................");
            return userDetailsWithToken;
        }  
        #endregion

        #region User Region
        public List<UserDetails> GetAllUserDetails(UserDetails model)
        {
            List<UserDetails> objUserDetails = null;
            IRestResponse objResponse = APIExecutor<UserDetails>.Post(APIURL + "Masters/GetAllUserDetails", model, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objUserDetails = APIResponse<UserDetails>.GetListResponse(objResponse.Content);
            }
            return objUserDetails;
        }
        public bool SubmitUserDetails(UserDetails model, string cmd)
        {
            bool status = false;
            // cmd is appended to the query string as given, so cmd "X" posts to
            // Masters/SubmitUserDetails?cmd=X.
            IRestResponse objResponse = APIExecutor<UserDetails>.Post(APIURL + "Masters/SubmitUserDetails?cmd=" + cmd, model, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                // Success needs only a non-null parsed body. The body's content is not inspected,
                // so any JSON reply other than the literal null or an empty body counts as saved.
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                }
            }
            return status;
        }
        #endregion
    }
}

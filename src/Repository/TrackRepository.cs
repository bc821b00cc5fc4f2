/*
 * Fetches a list of online-status records from the REST API, authenticated with the token of the
 * user held in session. The constructor copies that token once. Getstatus therefore passes an
 * empty token when no session user exists, and it returns null unless the reply is HTTP 200.
 */
using Newtonsoft.Json;
using ELVABEX.Web.BusinessLayer.IRepository;
using ELVABEX.Web.Helper.Helper;
using ELVABEX.Web.Helper.Rest;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.DashboardModel;
using System.Collections.Generic;
using System.Configuration;
using ELVABEX.Web.Models.Model.UserModel;

namespace ELVABEX.Web.BusinessLayer.Repository
{
    public class TrackRepository : ITrackRepository
    {

        protected UserDetails userDetails { get; set; }
        public string Token = string.Empty;
        public TrackRepository()
        {
            if (SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel") != null)
            {
                userDetails = SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel");
                Token = userDetails.Token;
            }
        }
        public List<Getstatusonlineformap> Getstatus()
        {
            List<Getstatusonlineformap> objStatusOnlineForMap = null;
            // The base URL is read from configuration on each call, and the path is appended to it
            // directly with no separator added.
            var response = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/RealTimeTrackingModel", Token);

            if (response?.StatusCode == System.Net.HttpStatusCode.OK)
            {
                objStatusOnlineForMap = APIResponse<Getstatusonlineformap>.GetListResponse(response.Content);
            }
            return objStatusOnlineForMap;
        }
    }
}

/*
 * Lets the web layer read and save master data, dashboard figures, route plans, alerts and reports
 * through a remote REST service, so callers never build HTTP requests themselves. The constructor
 * takes the logged-in user's token from session state, and each method sends that token with its
 * request through APIExecutor. Every address is the APIURL app setting followed by a "Masters/"
 * path. Read methods turn an OK response into a typed list with APIResponse.GetListResponse and
 * return null otherwise. Submit methods parse the reply with Json.NET and report the outcome as a
 * bool, with a message passed back by ref. No method needs another to run first; each only needs
 * an instance built while a session was available.
 */
using Microsoft.ApplicationBlocks.Data;
using Newtonsoft.Json;
using RestSharp;
#region
using ELVABEX.Web.BusinessLayer.Interface;
using ELVABEX.Web.FrameworkLog;
using ELVABEX.Web.Helper.Helper;
using ELVABEX.Web.Helper.Rest;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.BranchModel;
using ELVABEX.Web.Models.Model.CheckListReportsModel;
using ELVABEX.Web.Models.Model.CityModel;
using ELVABEX.Web.Models.Model.CompanyModel;
using ELVABEX.Web.Models.Model.DashboardModel;
using ELVABEX.Web.Models.Model.DistrictModel;
using ELVABEX.Web.Models.Model.FireStationModel;
using ELVABEX.Web.Models.Model.HospitalModel;
using ELVABEX.Web.Models.Model.MasterModel;
using ELVABEX.Web.Models.Model.PoliceStationModel;
using ELVABEX.Web.Models.Model.ReportsModel;
using ELVABEX.Web.Models.Model.RoutePlanModel;
using ELVABEX.Web.Models.Model.RouteVisitModel;
using ELVABEX.Web.Models.Model.StateModel;
using ELVABEX.Web.Models.Model.UserModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Web;
#endregion
namespace ELVABEX.Web.BusinessLayer.Implementation
{
    /// <summary>
    /// An instance holds only the token and user details captured when it was built, so one
    /// instance sends one user's credentials with all of its calls.
    /// </summary>
    public class MasterRepository : IMasterRepository
    {
        /// <summary>
        /// Reads the session object stored under the "UserDetailsModel" key. When none is stored,
        /// userDetails stays null and Token keeps its empty-string initializer, so later requests
        /// go out with an empty token and no error is raised here.
        /// </summary>
        public MasterRepository()
        {
            if (SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel") != null)
            {
                // The session is read a second time here instead of reusing the value tested
                // above; both reads use the same key and type, so they return the same stored user
                // during one request.
                userDetails = SessionHelper.SessionGetObject<UserDetails>("UserDetailsModel");
                 // Field initializers run before the constructor body, so the string.Empty
                 // initializer on Token, though written below this constructor, cannot overwrite
                 // the value assigned here.
                 Token = userDetails.Token;
            }
        }
        /// <summary>
        /// Public and writable, so a caller can swap the token after construction; each method
        /// sends whatever value the field holds when that method runs.
        /// </summary>
        public String Token = string.Empty;
        /// <summary>
        /// Holds the whole session user object, but within this class only its Token property is
        /// read, once, in the constructor.
        /// </summary>
        protected UserDetails userDetails { get; set; }
        /// <summary>
        /// Fetches the countries for the given id and then, when search text is supplied, narrows
        /// them on this side by name prefix instead of asking the API to filter.
        /// </summary>
        public List<CountryDetailsModel> BindCountryData(int ID, string searchData)
        {
            List<CountryDetailsModel> objCountryDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            // If the APIURL app setting is missing, the indexer returns null and ToString throws
            // NullReferenceException before any request is sent; the same applies to every method
            // below that builds its address this way.
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetCountryDetails", Param,Token);
            // A null response or any status other than 200 leaves the result null rather than an
            // empty list, so callers have to test for null before iterating or binding it.
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCountryDetails = APIResponse<CountryDetailsModel>.GetListResponse(objResponse.Content);
                // Both a null and an empty search string skip the filter and return the whole list
                // as the API sent it.
                if (!string.IsNullOrEmpty(searchData))
                {
                    // StartsWith without a comparison argument is case-sensitive and
                    // culture-sensitive, and only the search text is trimmed: " In " becomes "In",
                    // which keeps "India" but drops "india". Any row whose COUNTRYNAME is null
                    // makes this line throw NullReferenceException.
                    objCountryDetails = objCountryDetails.Where(m => m.COUNTRYNAME.StartsWith(searchData.Trim())).ToList();
                }

            }
            return objCountryDetails;
        }

        /// <summary>
        /// Posts a country record for saving and returns true only when the API answers 200 with a
        /// body that parses to a non-null JSON value; msg then carries the server's text.
        /// </summary>
        public bool SubmitCountry(CountryDetailsModel model, ref string msg) 
        {
            bool status = false;
            // APIExecutor is used in its generic form for posts, with the model type as the type
            // argument, so the model itself is the request body.
            IRestResponse objResponse = APIExecutor<CountryDetailsModel>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitCountryDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                // Json.NET parses the raw content into an untyped dynamic token, so the reply only
                // has to be valid JSON; content such as "null" or an empty string yields null, and
                // the method then returns false.
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    // The property is looked up by the exact name Message. A JSON object without
                    // it gives null through the dynamic lookup, so msg can become null while
                    // status is still true.
                    msg = responseBody.Message;
                }
                
            }
            // On any failure path msg is left exactly as the caller passed it in, because it is
            // only assigned inside the success branch.
            return status;
        }
        /// <summary>
        /// Returns the states the API lists for the given id, or null when the call fails or the
        /// status is not 200.
        /// </summary>
        public List<StateDetails> BindStateData(int ID, string searchData)
        {
            List< StateDetails > objStateDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetStateDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStateDetails = APIResponse<StateDetails>.GetListResponse(objResponse.Content);
            }
            return objStateDetails;
        }

        /// <summary>
        /// Saves a state record through the same post-and-parse steps as SubmitCountry: success
        /// needs both a 200 status and a body that parses to non-null.
        /// </summary>
        public bool SubmitState(StateDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<StateDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitStateDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    // As in the other master-data submits, the reply text is read from the
                    // capitalised Message property.
                    msg = responseBody.Message;
                }
            }
            return status;
        }


        /// <summary>
        /// Returns the districts the API lists for the given id; a failed call or non-200 status
        /// gives null.
        /// </summary>
        public List<DistrictDetails> BindDistrictData(int ID, string searchData)
        {
            List<DistrictDetails> objDistrictDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetDistrictDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objDistrictDetails = APIResponse<DistrictDetails>.GetListResponse(objResponse.Content);
            }
            return objDistrictDetails;
        }


        /// <summary>
        /// Saves a district record; true together with the server's Message only on a 200 reply
        /// whose body parses to non-null JSON.
        /// </summary>
        public bool SubmitDistrict(DistrictDetails model, ref string msg) 
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<DistrictDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitDistrictDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.Message;
                }
            }
            return status;
        }
        /// <summary>
        /// Returns the cities the API lists for the given id, with null rather than an empty list
        /// on any failure.
        /// </summary>
        public List<CityDetails> BindCityData(int ID, string searchData)
        {
            List<CityDetails> objCityDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetCityDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCityDetails = APIResponse<CityDetails>.GetListResponse(objResponse.Content);
            }
            return objCityDetails;
        }
        /// <summary>
        /// Saves a city record using the same pattern; the caller's msg stays untouched unless the
        /// call succeeds.
        /// </summary>
        public bool SubmitCity(CityDetails model, ref string msg) 
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<CityDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitCityDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.Message;
                }
            }
            return status;
        }
        /// <summary>
        /// Returns the hospitals the API lists for the given id, or null on a failed or non-200
        /// call.
        /// </summary>
        public List<HospitalDetails> BindHospitalData(int ID, string searchData)
        {
            List<HospitalDetails> objHospitalDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetHospitalDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objHospitalDetails = APIResponse<HospitalDetails>.GetListResponse(objResponse.Content);
            }
            return objHospitalDetails;
        }

        /// <summary>
        /// Saves a hospital record; status turns true only after an OK reply that Json.NET parses
        /// to a non-null value.
        /// </summary>
        public bool SubmitHospital(HospitalDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<HospitalDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitHospitalDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.Message;
                }
            }
            return status;
        }
        /// <summary>
        /// Returns the police stations the API lists for the given id; null when the call does not
        /// come back with 200.
        /// </summary>
        public List<PoliceStationDetails> BindPoliceStaionData(int ID, string searchData)
        {
            List<PoliceStationDetails> objPoliceStationDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetPoliceStationDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objPoliceStationDetails = APIResponse<PoliceStationDetails>.GetListResponse(objResponse.Content);
            }
            return objPoliceStationDetails;
        }
        /// <summary>
        /// Saves a police station record, posting to the SubmitPoliceStation path and reading the
        /// reply's Message property into msg.
        /// </summary>
        public bool SubmitPoliceStation(PoliceStationDetails model, ref string msg) 
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<PoliceStationDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitPoliceStation", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.Message;
                }
            }
            return status;
        }
        /// <summary>
        /// Returns the fire stations the API lists for the given id, or null when the request
        /// fails.
        /// </summary>
        public List<FireStationDetails> BindFireStaionData(int ID, string searchData)
        {
            List<FireStationDetails> objFireStationDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetFireStationDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objFireStationDetails = APIResponse<FireStationDetails>.GetListResponse(objResponse.Content);
            }
            return objFireStationDetails;
        }
        /// <summary>
        /// Saves a fire station record; on success msg holds the reply's Message value, which may
        /// itself be null if the reply lacks that property.
        /// </summary>
        public bool SubmitFireStation(FireStationDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<FireStationDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitFireStationDetails", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.Message;
                }
            }
            return status;
        }

        /// <summary>
        /// The company id is sent as a string under the "id" key, where the earlier lookups send an
        /// int; the API returns the branches for that one company.
        /// </summary>
        public List<BranchDetails> BindBranchDetailsData(string commpanyID)
        {
            List<BranchDetails> objBranchDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", commpanyID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetCmpWiseHRMS_BranchMaster", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objBranchDetails = APIResponse<BranchDetails>.GetListResponse(objResponse.Content);
            }
            return objBranchDetails;
        }

        /// <summary>
        /// Uses the APIExecutor.Get overload that takes no parameter dictionary, so the request
        /// carries only the address and the token.
        /// </summary>
        public List<CompanyMasterModel> BindCompanyMasterDetailsData()
        {
            List<CompanyMasterModel> objCompanyMasterDetails = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetHRMS_CompanyMasterDetails",Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCompanyMasterDetails = APIResponse<CompanyMasterModel>.GetListResponse(objResponse.Content);
            }
            return objCompanyMasterDetails;
        }

        /// <summary>
        /// Sends the whole report request model as the POST body and reads the reply as a list of
        /// report rows, not as a message; any failure gives null.
        /// </summary>
        public List<CheckListReportInfo> GetCheckListReportInfos(CheckListReportReq model)
        {
            List<CheckListReportInfo> objCheckListReportInfo = null;
            IRestResponse objResponse = APIExecutor<CheckListReportReq>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ELVABEX_GetGenerateChecklistReport", model, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCheckListReportInfo = APIResponse<CheckListReportInfo>.GetListResponse(objResponse.Content);
            }
            return objCheckListReportInfo;
        }

        /// <summary>
        /// Returns the route plan rows for the given id; the list may hold several rows for one id,
        /// and it is null when the call fails.
        /// </summary>
        public List<RoutePlanDetails> BindRoutePlanDetailsData(int ID)
        {
            List<RoutePlanDetails> objRoutePlanDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_ELVABEX_routeDetailById", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRoutePlanDetails = APIResponse<RoutePlanDetails>.GetListResponse(objResponse.Content);
            }
            return objRoutePlanDetails;
        }

        /// <summary>
        /// Returns the route visit rows for the given id, or null on a non-200 or missing response.
        /// </summary>
        public List<RouteVisitDetails> BindRouteVisitDetailsData(int ID)
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_ShowRouteVisitdataIngv", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }


        /// <summary>
        /// Saves a route plan and returns true with the server's text in msg when the reply is 200
        /// and parses to non-null JSON.
        /// </summary>
        public bool SubmitRoutePlanDetails(RoutePlanDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<RoutePlanDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Submit_ELVABEX_routePlan", model,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    // This method reads the lowercase property message, whereas the master-data
                    // submits read Message; the lookup must match the name in the reply exactly,
                    // or msg becomes null.
                    msg = responseBody.message;
                }
            }
            return status;
        }
        /// <summary>
        /// Saves or changes a visit plan, and supplies a fixed success text when the server sends
        /// no message.
        /// </summary>
        public bool SubmitRouteVisitDetails(RouteVisitDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<RouteVisitDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SubmitModify_ELVABEX_visitPlan", model,Token);
            // Declared outside the if block but assigned and read only inside it, so it carries
            // nothing past the success branch.
            dynamic responseBody;
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    // When the message lookup yields null, for instance because the reply has no
                    // such property, msg receives "Update Successfully", so on success the caller
                    // gets a non-null text from that case.
                    msg = responseBody.message == null ? "Update Successfully" : responseBody.message;
                }
            }
            
            return status;
        }
        /// <summary>
        /// Calls the same GetStateDetails endpoint as BindStateData but maps the JSON onto
        /// StateDetailss, so the one reply can feed a differently shaped model for dashboard views.
        /// </summary>
        public List<StateDetailss> BindStateDatafordashboard(int ID, string searchData)
        {
            List<StateDetailss> objStateDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("id", ID);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetStateDetails", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStateDetails = APIResponse<StateDetailss>.GetListResponse(objResponse.Content);
            }
            return objStateDetails;
        }
        /// <summary>
        /// stateId defaults to null and is added to the parameters as given, with no substitution
        /// of a default value as Statusonline does.
        /// </summary>
        public List<PanicDetails> GETPANICDATA(string stateId=null)
        {
            List<PanicDetails> objPanicData = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/PanicData",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objPanicData = APIResponse<PanicDetails>.GetListResponse(objResponse.Content);
            }
            return objPanicData;
        }
        /// <summary>
        /// Fetches the coordinate rows used for the map, filtered by stateId as passed; null when
        /// the call fails.
        /// </summary>
        public List<latlondetails> GetLatlondetails(string stateId = null)
        {
            List<latlondetails> objlatlondetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/getlatlonformap",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objlatlondetails = APIResponse<latlondetails>.GetListResponse(objResponse.Content);
            }
            return objlatlondetails;
        }
        /// <summary>
        /// Fetches checklist observations for a state between two dates, filling in dates the
        /// caller leaves out.
        /// </summary>
        public List<ChecklistObservationModel> Getobservationdata(string stateId = null, string fromDate = null, string toDate = null)
        {
            List<ChecklistObservationModel> objobservationdata = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            // Check and set default values if fromDate and toDate are null or empty 
            Param.Add("fromdate", string.IsNullOrEmpty(fromDate) ? DateTime.Now.ToString("yyyy-MM-dd") : fromDate);
            // Both defaults use the server's local clock through DateTime.Now in yyyy-MM-dd form,
            // so with both dates omitted the range is today to today, and with only fromDate given
            // it runs from that date to today. Supplied values are passed on unchanged, without
            // reformatting or checks.
            Param.Add("todate", string.IsNullOrEmpty(toDate) ? DateTime.Now.ToString("yyyy-MM-dd") : toDate);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ChecklistObservationModel", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objobservationdata = APIResponse<ChecklistObservationModel>.GetListResponse(objResponse.Content);
            }
            return objobservationdata;
        }
        /// <summary>
        /// Fetches per-state counts for the given stateId, returned as a list of statewiserp rows
        /// or null on failure.
        /// </summary>
        public List<statewiserp> GetStatewiserps(string stateId = null)
        {
            List<statewiserp> objstatewiserp = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Statewisecounts",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objstatewiserp = APIResponse<statewiserp>.GetListResponse(objResponse.Content);
            }
            return objstatewiserp;
        }
        /// <summary>
        /// Sends the int Type under the "Type" key and reads the route names as RouteVisitDetails
        /// rows for a dropdown list.
        /// </summary>
        public List<RouteVisitDetails> BindRouteNameInddl(int Type)
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("Type", Type);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_routeNameInddl", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }
        /// <summary>
        /// Takes no arguments and sends no parameter dictionary; returns the unit names as
        /// RouteVisitDetails rows, or null.
        /// </summary>
        public List<RouteVisitDetails> BindUnitNameInddl()
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_UnitNameInddl",Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }
        /// <summary>
        /// Takes no arguments; returns the employee names as RouteVisitDetails rows, or null when
        /// the call fails.
        /// </summary>
        public List<RouteVisitDetails> BindEmpNameInddl()
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_EmpNameInddl",Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }
        /// <summary>
        /// Fetches the site rows for the given stateId; the result is null rather than empty on a
        /// failed call.
        /// </summary>
        public List<Totalsites> Getstatewisesites(string stateId = null)
        {
            List<Totalsites> objstatewisesites = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/getsitesmodel",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objstatewisesites = APIResponse<Totalsites>.GetListResponse(objResponse.Content);
            }
            return objstatewisesites;
        }
        /// <summary>
        /// Fetches the rows behind the per-state totals for the given stateId, typed as totalrp.
        /// </summary>
        public List<totalrp> GetstatewiseRP(string stateId = null)
        {
            List<totalrp> objstatewiserp = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetRPDetailsModel",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objstatewiserp = APIResponse<totalrp>.GetListResponse(objResponse.Content);
            }
            return objstatewiserp;
        }
        /// <summary>
        /// Fetches site counts per state for the given stateId, one list of Totalsitescount rows or
        /// null.
        /// </summary>
        public List<Totalsitescount> Getstatewisesitecount(string stateId = null)
        {
            List<Totalsitescount> objstatewisesitecount = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Statewisesitescounts",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objstatewisesitecount = APIResponse<Totalsitescount>.GetListResponse(objResponse.Content);
            }
            return objstatewisesitecount;
        }
        /// <summary>
        /// Fetches per-state counts of the totalrpcount rows for the given stateId, or null when
        /// the call fails.
        /// </summary>
        public List<totalrpcount> GetstatewiseRPcount(string stateId = null)
        {
            List<totalrpcount> objstatewiserpcount = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Statewiserpcounts",Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objstatewiserpcount = APIResponse<totalrpcount>.GetListResponse(objResponse.Content);
            }
            return objstatewiserpcount;
        }
        /// <summary>
        /// Takes no filter and sends only the token; returns the online-status rows used for
        /// real-time tracking on the map.
        /// </summary>
        public List<Getstatusonlineformap> Getstatus()
        {
            List<Getstatusonlineformap> objStatusOnlineForMap = null;

            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/RealTimeTrackingModel",Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStatusOnlineForMap = APIResponse<Getstatusonlineformap>.GetListResponse(objResponse.Content);
            }
            return objStatusOnlineForMap;
        }
        public List<Getstatusonline> Statusonline(string stateId)
        {
            // Only null is replaced with "0"; an empty string passes through unchanged and is sent
            // as it is.
            if(stateId == null) {
                stateId = "0";
            }
            List<Getstatusonline> objStatusOnline = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Userstatusonline", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStatusOnline = APIResponse<Getstatusonline>.GetListResponse(objResponse.Content);
            }
            return objStatusOnline;
        }
        /// <summary>
        /// Sends StateId under the key "StateId" exactly as given, with no default for null, and
        /// returns the low-battery rows or null.
        /// </summary>
        public List<Getstatuslowbattery> Statuslowbattery(string StateId)
        {

            List<Getstatuslowbattery> objStatusLowBattery = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("StateId", StateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Userstatuslowbatter", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStatusLowBattery = APIResponse<Getstatuslowbattery>.GetListResponse(objResponse.Content);
            }
            return objStatusLowBattery;
        }
        /// <summary>
        /// Sends the employee code, possibly null, and returns that person's tracked path points as
        /// GetRealtimepath rows.
        /// </summary>
        public List<GetRealtimepath> GetRealtimepathofrp(string empcode = null)
        {
            List<GetRealtimepath> objGetRealtimepath = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("empcode", empcode);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/RealTimePathModel", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objGetRealtimepath = APIResponse<GetRealtimepath>.GetListResponse(objResponse.Content);
            }
            return objGetRealtimepath;
        }
        /// <summary>
        /// Returns the employees linked to the given route code, as RouteVisitDetails rows for a
        /// dropdown list.
        /// </summary>
        public List<RouteVisitDetails> Get_RouteWiseEmpDetailsInddl(string routecode)
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("routecode", routecode);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_RouteWiseEmpDetailsInddl", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }

        /// <summary>
        /// Posts a visit plan diversion; like SubmitRouteVisitDetails it reads the lowercase
        /// message property and falls back to "Update Successfully" when that lookup gives null.
        /// </summary>
        public bool EditRouteDivirsion(RouteVisitDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<RouteVisitDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/SGMvisitPlan_Diversion", model, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.message == null ? "Update Successfully" : responseBody.message  ;
                }
            }

            return status;
        }

        /// <summary>
        /// Posts the given route visit model as the body and returns the list of diverted-route
        /// rows from the reply, or null when the call fails.
        /// </summary>
        public List<RouteVisitDetails> BindRouteDiversionDetails(RouteVisitDetails _routeVisitDetails)
        {
            List<RouteVisitDetails> objRouteVisitDetails = null;
            IRestResponse objResponse = APIExecutor<RouteVisitDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ELVABEX_getVisitDiverseRouteIngv", _routeVisitDetails, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {

            }
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objRouteVisitDetails = APIResponse<RouteVisitDetails>.GetListResponse(objResponse.Content);
            }
            return objRouteVisitDetails;
        }
        /// <summary>
        /// Posts to the ELVABEX_getVisitDiverseRouteIngv endpoint that BindRouteDiversionDetails
        /// also uses, but treats the reply as a status with a lowercase message rather than as a
        /// list, with no fallback text.
        /// </summary>
        public bool SubmitRouteDiversion(RouteVisitDetails model, ref string msg)
        {
            bool status = false;
            IRestResponse objResponse = APIExecutor<RouteVisitDetails>.Post(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ELVABEX_getVisitDiverseRouteIngv", model, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                dynamic responseBody = JsonConvert.DeserializeObject(objResponse.Content.ToString());
                if (responseBody != null)
                {
                    status = true;
                    msg = responseBody.message;
                }
            }
            return status;
        }
        /// <summary>
        /// Sends visit id, date and time as three strings exactly as given; the declared return
        /// type is IEnumerable, but the value can still be null when the call fails.
        /// </summary>
        public IEnumerable<ProjectAuditData> GetELVABEX_GetAuditReportDetails(string VISITID,string DateOfVisit,string TimeOfVisit)
        {
            List<ProjectAuditData> objAuditData = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("VISITID", VISITID);
            Param.Add("DateOfVisit", DateOfVisit);
            Param.Add("TimeOfVisit", TimeOfVisit);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_AuditCheckListDeatils", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objAuditData = APIResponse<ProjectAuditData>.GetListResponse(objResponse.Content);
            }
            return objAuditData;
        }
        /// <summary>
        /// Takes no filter; returns the alert types as an IEnumerable that is null on any failed
        /// call.
        /// </summary>
        public IEnumerable<AlertType> GetAlertType()
        {
            List<AlertType> objAlertType = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetAlertType", Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objAlertType = APIResponse<AlertType>.GetListResponse(objResponse.Content);
            }
            return objAlertType;
        }
        /// <summary>
        /// Sends the five filters under their own names, with StateId as an int, and returns the
        /// SOS report rows or null.
        /// </summary>
        public IEnumerable<SOSReport> Get_SOSReport(String FromDate,String ToDate,int StateId,string AlertType,string Solid)
        {
            List<SOSReport> objSOSReport = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("FromDate", FromDate);
            Param.Add("ToDate", ToDate);
            Param.Add("StateId", StateId);
            Param.Add("AlertType", AlertType);
            Param.Add("Solid", Solid);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_SOSReport", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objSOSReport = APIResponse<SOSReport>.GetListResponse(objResponse.Content);
            }
            return objSOSReport;
        }
        /// <summary>
        /// Sends the state id under the key "stateID", spelled differently from the "stateId" key
        /// used by GetStatusOffline for the same endpoint.
        /// </summary>
        public List<Getstatusoffline> Get_StatusOffline(string StateId)
        {
            List<Getstatusoffline> objStatusOffline = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateID", StateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Userstatusoffline", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStatusOffline = APIResponse<Getstatusoffline>.GetListResponse(objResponse.Content);
            }
            return objStatusOffline;
        }
        /// <summary>
        /// All three filters default to null and are added to the parameters as given; no default
        /// date range is filled in here.
        /// </summary>
        public List<GetOfflineUserMapHistory> Get_OfflineUserMapHistory(string Empcode=null,string FromDate = null, string ToDate = null)
        {
            List<GetOfflineUserMapHistory> objOfflineUserMapHistory = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("EmpCode", Empcode);
            Param.Add("FromDate", FromDate);
            Param.Add("ToDate", ToDate);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_OfflineUserMapHistory", Param,Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objOfflineUserMapHistory = APIResponse<GetOfflineUserMapHistory>.GetListResponse(objResponse.Content);
            }
            return objOfflineUserMapHistory;
        }
        /// <summary>
        /// The "0" default applies only when the argument is omitted; a caller who passes null
        /// explicitly sends null.
        /// </summary>
        public List<Getstatusoffline> GetStatusOffline(string stateId="0")
        {
            List<Getstatusoffline> objStatusOffline = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Userstatusoffline", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objStatusOffline = APIResponse<Getstatusoffline>.GetListResponse(objResponse.Content);
            }
            return objStatusOffline;
        }
        /// <summary>
        /// Sends the int state id under "StateId" and returns the cities that belong to that state,
        /// or null on failure.
        /// </summary>
        public List<_GetCityAgainstState> GetCityAgainstState(int stateId)
        {
            List<_GetCityAgainstState> objCityAgainstState = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("StateId", stateId);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetCityAgainstState", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCityAgainstState = APIResponse<_GetCityAgainstState>.GetListResponse(objResponse.Content);
            }
            return objCityAgainstState;
        }
        public List<exceptionalReport> Get_ExceptionalReport(int stateId,int CityId,String FromDate,String ToDate,String Serach = null)
        {
            // Null and empty search text both become "0" before sending, so the API always
            // receives a value under "Serach": calling with Serach = "" sends "0".
            if(string.IsNullOrEmpty(Serach)) {
                Serach= "0";
            }
            List<exceptionalReport> objExceptionalReport = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            Param.Add("CityId", CityId);
            Param.Add("FromDate", FromDate);
            Param.Add("ToDate", ToDate);
            Param.Add("Serach", Serach);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetExceptionalReport", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objExceptionalReport = APIResponse<exceptionalReport>.GetListResponse(objResponse.Content);
            }
            return objExceptionalReport;
        }
        /// <summary>
        /// Uses the same parameters and the same "0" default for empty search text as
        /// Get_ExceptionalReport, but calls the endpoint that returns incident reports with their
        /// images.
        /// </summary>
        public List<_ViewIncidentReports> ViewIncidentReports(int stateId, int CityId, String FromDate, String ToDate, String Serach = null)
        {
            if (string.IsNullOrEmpty(Serach))
            {
                Serach = "0";
            }
            List<_ViewIncidentReports> objIncidentReports = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("stateId", stateId);
            Param.Add("CityId", CityId);
            Param.Add("FromDate", FromDate);
            Param.Add("ToDate", ToDate);
            Param.Add("Serach", Serach);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ViewIncidentReportsWithImages", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objIncidentReports = APIResponse<_ViewIncidentReports>.GetListResponse(objResponse.Content);
            }
            return objIncidentReports;
        }
        /// <summary>
        /// Sends the employee code, possibly null, and returns the sites assigned to that person as
        /// GetRouteRealtimepath rows.
        /// </summary>
        public List<GetRouteRealtimepath> ViewAssignSite(string Empcode = null)
        {
            List<GetRouteRealtimepath> objAssignedSites = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("Empcode", Empcode);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/ViewAssignSite", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objAssignedSites = APIResponse<GetRouteRealtimepath>.GetListResponse(objResponse.Content);
            }
            return objAssignedSites;
        }
        /// <summary>
        /// Takes no filter; returns the checklist items, or null when the call does not come back
        /// with 200.
        /// </summary>
        public List<_Get_CheckList> Get_CheckList()
        {
            List<_Get_CheckList> objCheckList = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_CheckList", Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objCheckList = APIResponse<_Get_CheckList>.GetListResponse(objResponse.Content);
            }
            return objCheckList;
        }
        /// <summary>
        /// Takes no filter; returns the list of site names, or null on a failed call.
        /// </summary>
        public List<_GetSiteNameList> GetSiteNameList()
        {
            List<_GetSiteNameList> objSiteNameList = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/GetSiteNameList", Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objSiteNameList = APIResponse<_GetSiteNameList>.GetListResponse(objResponse.Content);
            }
            return objSiteNameList;
        }
        /// <summary>
        /// Takes no filter; returns the user list from Get_foUserList, or null when the call fails.
        /// </summary>
        public List<_Get_foUserList> Get_foUserList()
        {
            List<_Get_foUserList> objFoUserList = null;
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Get_foUserList", Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objFoUserList = APIResponse<_Get_foUserList>.GetListResponse(objResponse.Content);
            }
            return objFoUserList;
        }
        /// <summary>
        /// Puts reportData as the single "reportData" entry of a GET parameter dictionary and reads
        /// the reply as a list of strings; a failed call gives null instead of an empty list.
        /// </summary>
        public List<string> SaveManualReport(ReportData reportData)
        {
            List<string> objSaveResult = null;
            Dictionary<string, object> Param = new Dictionary<string, object>();
            Param.Add("reportData", reportData);
            IRestResponse objResponse = APIExecutor.Get(ConfigurationManager.AppSettings["APIURL"].ToString() + "Masters/Submit_ELVABEX_foSiteVisitJson", Param, Token);
            if (objResponse != null && objResponse.StatusCode == HttpStatusCode.OK)
            {
                objSaveResult = APIResponse<string>.GetListResponse(objResponse.Content);
            }
            return objSaveResult;
        }
    }
}

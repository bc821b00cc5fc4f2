/*
 * Checks, endpoint by endpoint, that the repositories send the expected HTTP request to the REST
 * service run by the shared fixture, and that they parse its answer. The fixture records every
 * request as one line holding the method, the path with its query, and the JSON body. It serves
 * each endpoint from a JSON file in its data folder, so the counts asserted here are the number of
 * records in those files. Most tests use a MasterRepository carrying the token the fixture
 * obtained by signing in as admin. The helpers compare against the last recorded request, so each
 * call is checked before the next one is made.
 */
using ELVABEX.Web.BusinessLayer.Implementation;
using ELVABEX.Web.BusinessLayer.Repository;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.CheckListReportsModel;
using ELVABEX.Web.Models.Model.CityModel;
using ELVABEX.Web.Models.Model.DistrictModel;
using ELVABEX.Web.Models.Model.FireStationModel;
using ELVABEX.Web.Models.Model.HospitalModel;
using ELVABEX.Web.Models.Model.MasterModel;
using ELVABEX.Web.Models.Model.PoliceStationModel;
using ELVABEX.Web.Models.Model.RoutePlanModel;
using ELVABEX.Web.Models.Model.RouteVisitModel;
using ELVABEX.Web.Models.Model.StateModel;
using ELVABEX.Web.Models.Model.UserModel;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace ELVABEX.Web.BusinessLayer.Tests
{
    /// <summary>
    /// Shares one ServicesFixture with the other test classes. xUnit injects it through the
    /// constructor and runs the collection's tests one at a time, which the last-request checks and
    /// answer-file swaps depend on.
    /// </summary>
    [Collection("Services")]
    public class RestJobTests
    {
        private readonly ServicesFixture services;
        private readonly MasterRepository master;
        private string msg;

        public RestJobTests(ServicesFixture services)
        {
            this.services = services;
            // A fresh repository for each test instance, already holding the signed-in token.
            master = services.Master();
        }

        /// <summary>
        /// Asserts how many records a read produced and that the exact request line was the last
        /// one the service received; Count enumerates the result.
        /// </summary>
        private void Read(IEnumerable<object> result, int count, string request)
        {
            Assert.Equal(count, result.Count());
            Assert.Equal(request, services.LastRequest);
        }

        /// <summary>
        /// For submits: the call returned true, copied the service's message (taken from the
        /// endpoint's JSON file) into msg, and sent the expected request.
        /// </summary>
        private void Submitted(bool status, string message, string request)
        {
            Assert.True(status);
            Assert.Equal(message, msg);
            Assert.Equal(request, services.LastRequest);
        }

        [Fact]
        public async System.Threading.Tasks.Task SignInReturnsANewToken()
        {
            // Signing in uses a repository with no token; the credentials are posted as JSON, and
            // the service issues a token different from the fixture's.
            UserDetails user = await new UserRepository().ValidateUser(new Login { UserName = "fo01", Password = "pw" });
            Assert.NotEqual(services.Token, user.Token);
            Assert.Equal("POST /Auth/login {\"UserName\":\"fo01\",\"Password\":\"pw\"}", services.LastRequest);
        }

        [Fact]
        public void UserAdministration()
        {
            UserRepository users = new UserRepository { Token = services.Token };
            // The posted body carries only the properties that were set, so a model holding just
            // Token serialises to {"Token":"t"}.
            Read(users.GetAllUserDetails(new UserDetails { Token = "t" }), 2, "POST /Masters/GetAllUserDetails {\"Token\":\"t\"}");
            // The command travels in the query string as cmd, while the model is the body.
            Assert.True(users.SubmitUserDetails(new UserDetails { Token = "t" }, "INSERT"));
            Assert.Equal("POST /Masters/SubmitUserDetails?cmd=INSERT {\"Token\":\"t\"}", services.LastRequest);
        }

        [Fact]
        public void Countries()
        {
            // Id 0 with no search text sends id=0 and returns the four countries in the answer
            // file.
            Read(master.BindCountryData(0, null), 4, "GET /Masters/GetCountryDetails?id=0");
            Submitted(master.SubmitCountry(new CountryDetailsModel { COUNTRYNAME = "Nepal" }, ref msg), "Country saved", "POST /Masters/SubmitCountryDetails {\"COUNTRYNAME\":\"Nepal\"}");
        }

        [Fact]
        public void LocationMasters()
        {
            Read(master.BindStateData(5, null), 2, "GET /Masters/GetStateDetails?id=5");
            // A model with nothing set posts {}. Each location master follows the same pattern: a
            // GET by id to read, and a POST of the model to its submit endpoint.
            Submitted(master.SubmitState(new StateDetails(), ref msg), "State saved", "POST /Masters/SubmitStateDetails {}");
            Read(master.BindDistrictData(5, null), 1, "GET /Masters/GetDistrictDetails?id=5");
            Submitted(master.SubmitDistrict(new DistrictDetails(), ref msg), "District saved", "POST /Masters/SubmitDistrictDetails {}");
            Read(master.BindCityData(5, null), 1, "GET /Masters/GetCityDetails?id=5");
            Submitted(master.SubmitCity(new CityDetails(), ref msg), "City saved", "POST /Masters/SubmitCityDetails {}");
            Read(master.BindHospitalData(5, null), 1, "GET /Masters/GetHospitalDetails?id=5");
            Submitted(master.SubmitHospital(new HospitalDetails(), ref msg), "Hospital saved", "POST /Masters/SubmitHospitalDetails {}");
            Read(master.BindPoliceStaionData(5, null), 1, "GET /Masters/GetPoliceStationDetails?id=5");
            Submitted(master.SubmitPoliceStation(new PoliceStationDetails(), ref msg), "Police station saved", "POST /Masters/SubmitPoliceStation {}");
            Read(master.BindFireStaionData(5, null), 1, "GET /Masters/GetFireStationDetails?id=5");
            Submitted(master.SubmitFireStation(new FireStationDetails(), ref msg), "Fire station saved", "POST /Masters/SubmitFireStationDetails {}");
        }

        [Fact]
        public void CompanyAndBranchLookUps()
        {
            Read(master.BindCompanyMasterDetailsData(), 1, "GET /Masters/GetHRMS_CompanyMasterDetails");
            // The company id is passed as a string and sent in the query as id.
            Read(master.BindBranchDetailsData("12"), 2, "GET /Masters/GetCmpWiseHRMS_BranchMaster?id=12");
        }

        [Fact]
        public void ChecklistReport()
        {
            // This report is read with a POST carrying the filter model as body, unlike the
            // GET-based reads.
            Read(master.GetCheckListReportInfos(new CheckListReportReq()), 1, "POST /Masters/ELVABEX_GetGenerateChecklistReport {}");
        }

        [Fact]
        public void RoutePlans()
        {
            Read(master.BindRoutePlanDetailsData(4), 1, "GET /Masters/Get_ELVABEX_routeDetailById?id=4");
            Submitted(master.SubmitRoutePlanDetails(new RoutePlanDetails(), ref msg), "Route plan saved", "POST /Masters/Submit_ELVABEX_routePlan {}");
        }

        [Fact]
        public void RouteVisitsAndTheirDropDowns()
        {
            Read(master.BindRouteVisitDetailsData(9), 1, "GET /Masters/Get_ShowRouteVisitdataIngv?id=9");
            Submitted(master.SubmitRouteVisitDetails(new RouteVisitDetails(), ref msg), "Visit plan saved", "POST /Masters/SubmitModify_ELVABEX_visitPlan {}");
            // The argument goes into the query as a parameter named Type.
            Read(master.BindRouteNameInddl(2), 2, "GET /Masters/Get_routeNameInddl?Type=2");
            Read(master.BindUnitNameInddl(), 1, "GET /Masters/Get_UnitNameInddl");
            Read(master.BindEmpNameInddl(), 1, "GET /Masters/Get_EmpNameInddl");
            Read(master.Get_RouteWiseEmpDetailsInddl("R1"), 1, "GET /Masters/Get_RouteWiseEmpDetailsInddl?routecode=R1");
        }

        [Fact]
        public void RouteDiversion()
        {
            // Reading and submitting a diversion go to the same endpoint; the read returns one
            // record from the default answer file.
            Read(master.BindRouteDiversionDetails(new RouteVisitDetails()), 1, "POST /Masters/ELVABEX_getVisitDiverseRouteIngv {}");
            // The default answer for this endpoint is a record list. The submit therefore runs
            // while the endpoint answers an object with a lower-case message, which becomes msg,
            // and the file is restored afterwards.
            services.WithAnswer("ELVABEX_getVisitDiverseRouteIngv", "{\"message\":\"Route diverted\"}", () =>
                Submitted(master.SubmitRouteDiversion(new RouteVisitDetails(), ref msg), "Route diverted", "POST /Masters/ELVABEX_getVisitDiverseRouteIngv {}"));
            // Editing a diversion posts to a separate endpoint from the one used to read and
            // submit it.
            Submitted(master.EditRouteDivirsion(new RouteVisitDetails(), ref msg), "Diversion updated", "POST /Masters/SGMvisitPlan_Diversion {}");
        }

        [Fact]
        public void DashboardFigures()
        {
            // The dashboard state list reads the same GetStateDetails endpoint as BindStateData,
            // with id 0.
            Read(master.BindStateDatafordashboard(0, null), 2, "GET /Masters/GetStateDetails?id=0");
            Read(master.GETPANICDATA("3"), 1, "GET /Masters/PanicData?stateId=3");
            Read(master.GetLatlondetails("3"), 1, "GET /Masters/getlatlonformap?stateId=3");
            // Both date strings are passed through unchanged into the query string.
            Read(master.Getobservationdata("3", "2026-01-01", "2026-01-31"), 1, "GET /Masters/ChecklistObservationModel?stateId=3&fromdate=2026-01-01&todate=2026-01-31");
            Read(master.GetStatewiserps("3"), 1, "GET /Masters/Statewisecounts?stateId=3");
            Read(master.Getstatewisesites("3"), 1, "GET /Masters/getsitesmodel?stateId=3");
            Read(master.GetstatewiseRP("3"), 1, "GET /Masters/GetRPDetailsModel?stateId=3");
            Read(master.Getstatewisesitecount("3"), 1, "GET /Masters/Statewisesitescounts?stateId=3");
            Read(master.GetstatewiseRPcount("3"), 1, "GET /Masters/Statewiserpcounts?stateId=3");
        }

        [Fact]
        public void LiveTracking()
        {
            // TrackRepository and MasterRepository both read live status from the same endpoint
            // and get the same three records.
            Read(new TrackRepository { Token = services.Token }.Getstatus(), 3, "GET /Masters/RealTimeTrackingModel");
            Read(master.Getstatus(), 3, "GET /Masters/RealTimeTrackingModel");
            Read(master.Statusonline("3"), 1, "GET /Masters/Userstatusonline?stateId=3");
            Read(master.Statuslowbattery("3"), 1, "GET /Masters/Userstatuslowbatter?StateId=3");
            Read(master.GetStatusOffline("3"), 1, "GET /Masters/Userstatusoffline?stateId=3");
            // Get_StatusOffline reaches the same endpoint as GetStatusOffline but sends the
            // parameter as stateID; the recorded request keeps that casing.
            Read(master.Get_StatusOffline("3"), 1, "GET /Masters/Userstatusoffline?stateID=3");
            // The answer file holds two path points for employee code E1.
            Read(master.GetRealtimepathofrp("E1"), 2, "GET /Masters/RealTimePathModel?empcode=E1");
            Read(master.Get_OfflineUserMapHistory("E1", "2026-01-01", "2026-01-02"), 1, "GET /Masters/Get_OfflineUserMapHistory?EmpCode=E1&FromDate=2026-01-01&ToDate=2026-01-02");
            Read(master.ViewAssignSite("E1"), 1, "GET /Masters/ViewAssignSite?Empcode=E1");
        }

        [Fact]
        public void Reports()
        {
            Read(master.GetELVABEX_GetAuditReportDetails("V1", "2026-01-01", "10:00"), 1, "GET /Masters/Get_AuditCheckListDeatils?VISITID=V1&DateOfVisit=2026-01-01&TimeOfVisit=10:00");
            Read(master.GetAlertType(), 2, "GET /Masters/GetAlertType");
            // All five filters are appended in argument order; the state id is an int and the rest
            // are strings.
            Read(master.Get_SOSReport("2026-01-01", "2026-01-31", 3, "Panic", "S1"), 1, "GET /Masters/Get_SOSReport?FromDate=2026-01-01&ToDate=2026-01-31&StateId=3&AlertType=Panic&Solid=S1");
            Read(master.GetCityAgainstState(3), 1, "GET /Masters/GetCityAgainstState?StateId=3");
            // The free-text filter is sent in the query as Serach.
            Read(master.Get_ExceptionalReport(3, 4, "2026-01-01", "2026-01-31", "Late"), 1, "GET /Masters/GetExceptionalReport?stateId=3&CityId=4&FromDate=2026-01-01&ToDate=2026-01-31&Serach=Late");
            Read(master.ViewIncidentReports(3, 4, "2026-01-01", "2026-01-31", "Fire"), 1, "GET /Masters/ViewIncidentReportsWithImages?stateId=3&CityId=4&FromDate=2026-01-01&ToDate=2026-01-31&Serach=Fire");
        }

        [Fact]
        public void ManualSiteVisitReport()
        {
            Read(master.Get_CheckList(), 1, "GET /Masters/Get_CheckList");
            Read(master.GetSiteNameList(), 1, "GET /Masters/GetSiteNameList");
            Read(master.Get_foUserList(), 1, "GET /Masters/Get_foUserList");
            // SaveManualReport returns the service's messages as a string array. It sends the
            // report in a GET, as a reportData query parameter, here an empty model serialised as
            // {}.
            Assert.Equal(new[] { "Report saved" }, master.SaveManualReport(new ReportData()));
            Assert.Equal("GET /Masters/Submit_ELVABEX_foSiteVisitJson?reportData={}", services.LastRequest);
        }
    }
}

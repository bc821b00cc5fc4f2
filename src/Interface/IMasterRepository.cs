/*
 * Declares the data contract behind master-data screens, route planning, dashboards and reports.
 * Most master entries follow one pattern: a Bind method takes an ID and search text and returns a
 * list, and a matching Submit method returns a bool and passes a message back through a ref
 * string. Dashboard queries mostly take an optional state ID that defaults to null, while report
 * queries take date ranges as strings. Filtering rules and the meaning of each ID are left to the
 * implementing class.
 */
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MasterModel;
using ELVABEX.Web.Models.Model.StateModel;
using ELVABEX.Web.Models.Model.DistrictModel;
using ELVABEX.Web.Models.Model.HospitalModel;
using System.Collections.Generic;
using ELVABEX.Web.Models.Model.CityModel;
using ELVABEX.Web.Models.Model.PoliceStationModel;
using ELVABEX.Web.Models.Model.FireStationModel;
using ELVABEX.Web.Models.Model.BranchModel;
using ELVABEX.Web.Models.Model.CompanyModel;
using ELVABEX.Web.Models.Model.CheckListReportsModel;
using ELVABEX.Web.Models.Model.RoutePlanModel;
using ELVABEX.Web.Models.Model.RouteVisitModel;
using ELVABEX.Web.Models.Model.DashboardModel;
using ELVABEX.Web.Models.Model.ReportsModel;

namespace ELVABEX.Web.BusinessLayer.Interface
{
    public interface IMasterRepository
    {
        #region Country
        /// <summary>
        /// The ID and search text together select the rows; how an ID of zero or empty text is
        /// treated is up to the implementation.
        /// </summary>
        List<CountryDetailsModel> BindCountryData(int ID, string searchData);
        /// <summary>
        /// Because msg is passed by ref, callers must assign it before the call, and the
        /// implementation may overwrite it with a status text.
        /// </summary>
        bool SubmitCountry(CountryDetailsModel model, ref string msg);
        #endregion

        #region Location masters
        List<StateDetails> BindStateData(int ID, string searchData);
        bool SubmitState(StateDetails model, ref string msg);

        List<DistrictDetails> BindDistrictData(int ID, string searchData);
        bool SubmitDistrict(DistrictDetails model, ref string msg);

        List<CityDetails> BindCityData(int ID, string searchData);
        bool SubmitCity(CityDetails model, ref string msg);

        List<HospitalDetails> BindHospitalData(int ID, string searchData);
        bool SubmitHospital(HospitalDetails model, ref string msg);

        List<PoliceStationDetails> BindPoliceStaionData(int ID, string searchData);
        bool SubmitPoliceStation(PoliceStationDetails model, ref string msg);

        List<FireStationDetails> BindFireStaionData(int ID, string searchData);
        bool SubmitFireStation(FireStationDetails model, ref string msg);

        /// <summary>
        /// Unlike the other Bind methods, the company ID arrives as a string and there is no search
        /// text.
        /// </summary>
        List<BranchDetails> BindBranchDetailsData(string commpanyID);
        List<CompanyMasterModel> BindCompanyMasterDetailsData();
        #endregion

        #region Checklist Report
        List<CheckListReportInfo> GetCheckListReportInfos(CheckListReportReq model);
        #endregion

        #region Route Plan

        List<RoutePlanDetails> BindRoutePlanDetailsData(int ID);

        #endregion

        #region Route Visit

        List<RouteVisitDetails> BindRouteVisitDetailsData(int ID);         

        #endregion

        #region Route Diversion
        /// <summary>
        /// Route diversion uses RouteVisitDetails both as the query input and as the type of each
        /// returned row.
        /// </summary>
        List<RouteVisitDetails> BindRouteDiversionDetails(RouteVisitDetails _routeVisitDetails);
        bool SubmitRouteDiversion(RouteVisitDetails model, ref string msg);
        #endregion

        bool SubmitRoutePlanDetails(RoutePlanDetails model, ref string msg);
        bool SubmitRouteVisitDetails(RouteVisitDetails model, ref string msg);

        List<StateDetailss> BindStateDatafordashboard(int ID, string searchData);
        /// <summary>
        /// Defaults written on the interface apply only when callers go through IMasterRepository;
        /// an implementing class may declare different defaults for direct calls.
        /// </summary>
        List<PanicDetails> GETPANICDATA(string stateId=null);



        #region STATE WISE PANIC

        List<statewiserp> GetStatewiserps(string stateId = null);
        #endregion
        #region GET LAT LONG DETAILS
        List<latlondetails> GetLatlondetails(string stateId = null);
        #endregion

        #region Bind RouteName
        List<RouteVisitDetails> BindRouteNameInddl(int Type);
        #endregion

        #region Bind UnitName
        List<RouteVisitDetails> BindUnitNameInddl();
        #endregion

        #region Bind EmpName
        List<RouteVisitDetails> BindEmpNameInddl();
        #endregion



        #region Realtime dashboard


        List<Totalsites> Getstatewisesites(string stateId = null);
        List<totalrp> GetstatewiseRP(string stateId = null);
        List<Totalsitescount> Getstatewisesitecount(string stateId = null);
        List<totalrpcount> GetstatewiseRPcount(string stateId = null);

        #region Observations and live status
        List<ChecklistObservationModel> Getobservationdata(string stateId = null, string fromDate = null, string toDate = null);

        /// <summary>
        /// Same signature as ITrackRepository.Getstatus, so one class implementing both interfaces
        /// can satisfy both with a single public method.
        /// </summary>
        List<Getstatusonlineformap> Getstatus();
        List<Getstatusonline> Statusonline(string stateId=null);
        /// <summary>
        /// Unlike the neighbouring status queries, StateId has no default, so every caller must
        /// pass it, even if only as null.
        /// </summary>
        List<Getstatuslowbattery> Statuslowbattery(string StateId);
        List<GetRealtimepath> GetRealtimepathofrp(string empcode=null);

        List<RouteVisitDetails> Get_RouteWiseEmpDetailsInddl(string routecode);

        /// <summary>
        /// Takes the same RouteVisitDetails type as SubmitRouteDiversion and reports the outcome
        /// the same way, as a bool plus a ref message.
        /// </summary>
        bool EditRouteDivirsion(RouteVisitDetails model, ref string msg);
        #endregion



        #endregion


        #region Region Reports
        /// <summary>
        /// Visit date and time are passed as separate strings, so callers must use whatever format
        /// the implementation expects.
        /// </summary>
        IEnumerable<ProjectAuditData> GetELVABEX_GetAuditReportDetails(string VISITID, string DateOfVisit, string TimeOfVisit);
        #endregion

        #region SOS PAGE
        IEnumerable<AlertType> GetAlertType();
        /// <summary>
        /// StateId is a required int here, whereas the dashboard queries take state IDs as optional
        /// strings.
        /// </summary>
        IEnumerable<SOSReport> Get_SOSReport(string FromDate, string ToDate, int StateId, string AlertType, string Solid);
        #endregion

        List<GetOfflineUserMapHistory> Get_OfflineUserMapHistory(string EmpCode, string FromDate, string ToDate);
        List<Getstatusoffline> GetStatusOffline(string StateId = null);
        List<_GetCityAgainstState> GetCityAgainstState(int StateId);

        #region ExceptionalReport
            /// <summary>
            /// The qualified name Models.Model.exceptionalReport resolves through the enclosing
            /// ELVABEX.Web namespace to ELVABEX.Web.Models.Model.
            /// </summary>
            List<Models.Model.exceptionalReport> Get_ExceptionalReport(int stateId, int CityId, string FromDate, string ToDate, string Serach = null);
        #endregion

        #region _ViewIncidentReports
        List<_ViewIncidentReports> ViewIncidentReports(int stateId, int CityId, string FromDate, string ToDate, string Serach = null);
        #endregion

        List<GetRouteRealtimepath> ViewAssignSite(string Empcode = null);
        List<_Get_CheckList> Get_CheckList();
        List<_GetSiteNameList> GetSiteNameList();
        List<_Get_foUserList> Get_foUserList();
        /// <summary>
        /// Returns a list of strings rather than the bool-and-ref-message pattern used by the
        /// Submit methods.
        /// </summary>
        List<string> SaveManualReport(ReportData reportData);

    }
}

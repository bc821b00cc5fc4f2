/*
 * Login carries the user name and password that Program takes from the query string for
 * UserRepository.ValidateUser. Either may be null when the query lacks it. The other ten classes
 * have no members.
 */
namespace ELVABEX.Web.Models.Model
{
    /// <summary>
    /// The credentials that Auth/login checks.
    /// </summary>
    public class Login
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class exceptionalReport { }
    public class GetOfflineUserMapHistory { }
    public class Getstatusoffline { }
    public class _GetCityAgainstState { }
    public class _ViewIncidentReports { }
    public class GetRouteRealtimepath { }
    public class _Get_CheckList { }
    public class _GetSiteNameList { }
    public class _Get_foUserList { }
    public class ReportData { }
}

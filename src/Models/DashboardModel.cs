/*
 * Declares thirteen dashboard model classes with no members, so an instance can carry no data and
 * serves only as a type.
 */
namespace ELVABEX.Web.Models.Model.DashboardModel
{
    public class StateDetailss { }
    public class PanicDetails { }
    public class latlondetails { }
    public class ChecklistObservationModel { }
    public class statewiserp { }
    public class Totalsites { }
    public class totalrp { }
    public class Totalsitescount { }
    public class totalrpcount { }
    public class Getstatusonlineformap { }
    public class Getstatusonline { }
    public class Getstatuslowbattery { }
    public class GetRealtimepath { }
}

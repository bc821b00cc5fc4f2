/*
 * Declares four classes across three namespaces; none has members, so none carries data.
 */
namespace ELVABEX.Web.Models.Model.CheckListReportsModel
{
    public class CheckListReportInfo { }
    public class CheckListReportReq { }
}

namespace ELVABEX.Web.Models.Model.RoutePlanModel
{
    public class RoutePlanDetails { }
}

namespace ELVABEX.Web.Models.Model.RouteVisitModel
{
    public class RouteVisitDetails { }
}

/*
 * Declares three report model classes with no members.
 */
namespace ELVABEX.Web.Models.Model.ReportsModel
{
    public class ProjectAuditData { }
    public class AlertType { }
    public class SOSReport { }
}

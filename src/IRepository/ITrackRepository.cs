/*
 * Declares one unfiltered call that returns map status rows, with the same signature as
 * IMasterRepository.Getstatus.
 */
using System.Collections.Generic;
using ELVABEX.Web.Models.Model.DashboardModel;

namespace ELVABEX.Web.BusinessLayer.IRepository
{
    public interface ITrackRepository
    {
        List<Getstatusonlineformap> Getstatus();
    }
}

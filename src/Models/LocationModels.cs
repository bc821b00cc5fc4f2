/*
 * Declares one empty class in each namespace and two in the company namespace. None has members,
 * so an instance carries no data, as with the new StateDetails that Program submits.
 */
namespace ELVABEX.Web.Models.Model.StateModel
{
    public class StateDetails { }
}

namespace ELVABEX.Web.Models.Model.DistrictModel
{
    public class DistrictDetails { }
}

namespace ELVABEX.Web.Models.Model.CityModel
{
    public class CityDetails { }
}

namespace ELVABEX.Web.Models.Model.HospitalModel
{
    public class HospitalDetails { }
}

namespace ELVABEX.Web.Models.Model.PoliceStationModel
{
    public class PoliceStationDetails { }
}

namespace ELVABEX.Web.Models.Model.FireStationModel
{
    public class FireStationDetails { }
}

namespace ELVABEX.Web.Models.Model.BranchModel
{
    public class BranchDetails { }
}

namespace ELVABEX.Web.Models.Model.CompanyModel
{
    public class CompanyMasterModel { }
    public class CompanyDetails { }
}

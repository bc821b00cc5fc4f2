using ELVABEX.Web.BusinessLayer.Implementation;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MasterModel;
using Xunit;

namespace ELVABEX.Web.BusinessLayer.Tests
{
    public class ErrorPathTests
    {
        [Fact]
        public async System.Threading.Tasks.Task NothingListeningGivesNullReadsAndFalseSubmits()
        {
            Assert.Null(await new UserRepository().ValidateUser(new Login { UserName = "admin", Password = "secret" }));
            MasterRepository master = new MasterRepository();
            Assert.Null(master.BindCountryData(0, null));
            string msg = "unchanged";
            Assert.False(master.SubmitCountry(new CountryDetailsModel { COUNTRYNAME = "India" }, ref msg));
            Assert.Equal("unchanged", msg);
        }
    }
}

/*
 * Pins the repositories' rules beyond the plain request shapes: how country search filters, which
 * defaults fill missing filters, the fallback message on route-visit submits, and the null or
 * false results when the service refuses or has no answer. It uses the same shared fixture,
 * last-request checks and answer-file swaps as the REST job tests.
 */
using ELVABEX.Web.BusinessLayer.Implementation;
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.MasterModel;
using ELVABEX.Web.Models.Model.RouteVisitModel;
using ELVABEX.Web.Models.Model.StateModel;
using System;
using System.Linq;
using Xunit;

namespace ELVABEX.Web.BusinessLayer.Tests
{
    [Collection("Services")]
    public class RestRuleTests
    {
        private readonly ServicesFixture services;
        private readonly MasterRepository master;

        public RestRuleTests(ServicesFixture services)
        {
            this.services = services;
            master = services.Master();
        }

        [Fact]
        public void CountrySearchIsTrimmedCaseSensitiveStartsWith()
        {
            // The search text "  Ind " is trimmed to "Ind" and matched as a case-sensitive prefix
            // of COUNTRYNAME, so of the four countries only India and Indonesia remain.
            Assert.Equal(new[] { "India", "Indonesia" }, master.BindCountryData(0, "  Ind ").Select(c => c.COUNTRYNAME));
        }

        [Fact]
        public void RouteVisitSubmitFallsBackWhenLowerCaseMessageIsMissing()
        {
            string msg = null;
            // The answer carries "Message" with a capital M, not the lower-case key the submit
            // reads; it still returns true, and msg falls back to "Update Successfully".
            services.WithAnswer("SubmitModify_ELVABEX_visitPlan", "{\"Message\":\"Saved\"}", () =>
                Assert.True(master.SubmitRouteVisitDetails(new RouteVisitDetails(), ref msg)));
            Assert.Equal("Update Successfully", msg);
        }

        [Fact]
        public void MissingFiltersGetTheirDefaults()
        {
            // A null state id is sent as 0.
            master.Statusonline(null);
            Assert.Equal("GET /Masters/Userstatusonline?stateId=0", services.LastRequest);
            // An empty search string, or an omitted one as in the next call, goes out as 0.
            master.Get_ExceptionalReport(3, 4, "a", "b", "");
            Assert.EndsWith("&Serach=0", services.LastRequest);
            master.ViewIncidentReports(3, 4, "a", "b");
            Assert.EndsWith("&Serach=0", services.LastRequest);
            // With only a state id given, both dates default to the current local date in
            // yyyy-MM-dd form.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            master.Getobservationdata("3");
            Assert.Equal("GET /Masters/ChecklistObservationModel?stateId=3&fromdate=" + today + "&todate=" + today, services.LastRequest);
        }

        [Fact]
        public void RefusedOrMissingAnswersGiveNullOrFalse()
        {
            string msg = "unchanged";
            // The service refuses a token it never issued; the repository then returns null for
            // reads and false for submits instead of throwing.
            MasterRepository stranger = new MasterRepository { Token = "not-issued" };
            Assert.Null(stranger.BindCountryData(0, null));
            Assert.False(stranger.SubmitCountry(new CountryDetailsModel(), ref msg));
            // A null answer deletes the endpoint's file so the service returns 404; the results
            // are again null and false.
            services.WithAnswer("GetStateDetails", null, () => Assert.Null(master.BindStateData(0, null)));
            services.WithAnswer("SubmitStateDetails", null, () => Assert.False(master.SubmitState(new StateDetails(), ref msg)));
            // None of the failed submits wrote to msg.
            Assert.Equal("unchanged", msg);
        }

        [Fact]
        public async System.Threading.Tasks.Task SignInWithABlankPasswordIsRefused()
        {
            // A blank password gives null instead of a user.
            Assert.Null(await new UserRepository().ValidateUser(new Login { UserName = "admin", Password = "" }));
        }
    }
}

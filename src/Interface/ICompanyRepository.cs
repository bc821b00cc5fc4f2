/*
 * Company contract: list company details from a CompanyDetails model, and submit one, returning
 * success plus a message through ref.
 */
using ELVABEX.Web.Models.Model.CompanyModel;
using System.Collections.Generic;

namespace ELVABEX.Web.BusinessLayer.Interface
{
    public interface ICompanyRepository
    {
        List<CompanyDetails> GetCompanyDetails(CompanyDetails model);
        bool SubmitCompanyDeatils(CompanyDetails _model, int CompanyID, ref string Msg);
    }

}

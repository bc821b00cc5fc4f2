/*
 * Abstract base for ICompanyRepository whose members both stay abstract, so a concrete subclass
 * must override each before it can be instantiated.
 */
using ELVABEX.Web.Models.Model.CompanyModel;
using System.Collections.Generic;

namespace ELVABEX.Web.BusinessLayer.Interface
{
    public abstract class CompanyRepository : ICompanyRepository
    {
        public abstract List<CompanyDetails> GetCompanyDetails(CompanyDetails model);

        public abstract bool SubmitCompanyDeatils(CompanyDetails _model, int CompanyID, ref string Msg);
    }
}

/*
 * User contract: login validation is the only asynchronous member, returning a Task; listing and
 * saving users are synchronous, and saving takes a cmd string instead of an ID and returns a bool
 * with no message.
 */
using ELVABEX.Web.Models.Model;
using ELVABEX.Web.Models.Model.UserModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ELVABEX.Web.BusinessLayer.Interface
{
    public interface IUserRepository
    {
        Task<UserDetails> ValidateUser(Login loginModel);
       

        #region User Region

        List<UserDetails> GetAllUserDetails(UserDetails model);
        bool SubmitUserDetails(UserDetails model, string cmd);
        #endregion

    }


}

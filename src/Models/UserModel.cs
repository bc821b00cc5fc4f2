/*
 * Holds a signed-in user's token; Program keeps the whole object in the session.
 */
namespace ELVABEX.Web.Models.Model.UserModel
{
    public class UserDetails
    {
        public string Token { get; set; }
    }
}

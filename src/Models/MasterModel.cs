/*
 * Holds one country row; Program reads only its name for the country list.
 */
namespace ELVABEX.Web.Models.Model.MasterModel
{
    public class CountryDetailsModel
    {
        public string COUNTRYNAME { get; set; }
    }
}

/*
 * Returns the first luggage booking whose PNR equals the posted value, or null when none matches,
 * using a data context created for each controller instance.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace FirstAPI.Controllers
{
    public class LuggageStatusController : ApiController
    {
        RepositoryDataContext Repository;

        public LuggageStatusController()
        {
            Repository = new RepositoryDataContext();
        }
        public LuggageBooking Post(String PNR)
        {
            return Repository.LuggageBookings.Where(x => x.PNR.Equals(PNR)).FirstOrDefault();
        }
    }
}

/*
 * Returns as a list every flight booking whose PNR equals the posted value; the list is empty when
 * no booking matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;

namespace FirstAPI.Controllers
{
    public class MyBookingController : ApiController
    {
        RepositoryDataContext Repository;
        public MyBookingController()
        {
            Repository = new RepositoryDataContext();
        }
        public List<FlightBooking> Post(String PNR)
        {
            return Repository.FlightBookings.Where(x => x.PNR.Equals(PNR)).ToList();
        }
    }
}

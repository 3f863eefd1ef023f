/*
 * Searches for flights from one place to another on a given date that have room for the requested
 * party, and returns direct flights followed by two-leg connections as flat text records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using FirstAPI;
using FirstAPI.Controllers;

namespace FirstAPI.Controllers
{
    public class FlightSearchController : ApiController
    {
        RepositoryDataContext Repository;
        public FlightSearchController()
        {
            Repository = new RepositoryDataContext();
        }
        public List<FlightSearchDetail> Post(String From, String To, String Date, String People)
        {
            // Convert.ToDateTime parses Date with the current culture and throws FormatException
            // when it cannot, so an unreadable date ends the request with an error instead of an
            // empty result.
            DateTime date = Convert.ToDateTime(Date);
            List<FlightSearchDetail> res  =  Repository.Flights.Where(flight => flight.From.Equals(From) && flight.To.Equals(To) 
            && flight.Date == date && flight.Vacancy >= Int32.Parse(People))
                .Select(flight=> new FlightSearchDetail() { Name1 = flight.FlightName , From1= flight.From , To1= flight.To
                , Date11 = flight.Date.ToString() , Date12 =flight.Time.ToString(), Price1 =  flight.Price.ToString() , IsConnecting = "0"}).ToList();
            // Joining Flights with itself pairs a first leg with a second leg that leaves from
            // where the first lands, both on the date and both with enough vacancy. For example,
            // A→B and B→C answer a search from A to C, and such a pair gets IsConnecting "1".
            List<FlightSearchDetail> res2 = (from flight1 in Repository.Flights
                       join flight2 in Repository.Flights on flight1.To equals flight2.From
                       where flight1.From.Equals(From) && flight2.To.Equals(To) && flight1.Date==date && flight2.Date == date
                       && flight1.Vacancy >= Int32.Parse(People) && flight2.Vacancy >= Int32.Parse(People)
                       select new FlightSearchDetail
                       {

                           Name1 = flight1.FlightName,
                           From1 = flight1.From,
                           To1 = flight1.To,
                           Date11 = flight1.Date.ToString(),
                           Date12 = flight1.Time.ToString(),
                           Price1 = flight1.Price.ToString(),
                           IsConnecting = "1",
                           Name2 = flight2.FlightName,
                           From2= flight2.From,
                           To2 = flight2.To,
                           Date21 = flight2.Date.ToString(),
                           Date22= flight2.Time.ToString(),
                           Price2 = flight2.Price.ToString() 
                       }
                       ).ToList();
            // Direct flights come first in the returned list, with connections after them.
            res.AddRange(res2);
            return res;
        }
    }

    /// <summary>
    /// Result row in which every value is text: Date11 and Date12 hold the first leg's date and
    /// time, Date21 and Date22 the second leg's, and the second-leg fields stay null for direct
    /// flights.
    /// </summary>
    public class FlightSearchDetail
    {
        public String Name1 { get; set; }   
        public String From1 { get; set; }
        public String To1 { get; set; }
        public String Date11 { get; set; }
        public String Date12 { get; set; }
        public String Price1 { get; set; }
        public String IsConnecting { get; set; }
        public String Name2 { get; set; }
        public String From2 { get; set; }
        public String To2 { get; set; }
        public String Date21 { get; set; }
        public String Date22 { get; set; }
        public String Price2 { get; set; }
    }
}

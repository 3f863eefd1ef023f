/*
 * Moves a luggage booking to a new stage. Status must be a numeric code present in luggageStatus,
 * and the booking is found by PNR. Its stored Status is replaced with the stage text, and the
 * customer is mailed at the email on the flight booking with the same PNR.
 */
using FirstAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Http;


namespace FirstAPI.Controllers
{
    public class LuggageStatusChangeController : ApiController
    {
        RepositoryDataContext Repository;
        Dictionary<int, String> luggageStatus;

        public LuggageStatusChangeController()
        {
            Repository = new RepositoryDataContext();
            luggageStatus = new Dictionary<int, String>();
            luggageStatus.Add(0, "Not yet Submitted");
            luggageStatus.Add(1, "Luggage Submitted");
            luggageStatus.Add(2, "Security Checked");
            luggageStatus.Add(3, "passing through belts");
            luggageStatus.Add(4, "Checked In");
            luggageStatus.Add(5, "Ready to be collected");
        }
        public LuggageStatusVaule Post(String PNR, String Status)
        {

            int status;
            // Validation comes before any lookup: "2" becomes "Security Checked", while "7" or
            // "abc" ends the request with 400 Bad Request.
            if (!Int32.TryParse(Status, out status) || !luggageStatus.ContainsKey(status))
            {
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }
            if (!Repository.LuggageBookings.Where(x => x.PNR.Equals(PNR)).Any())
            {
                return new LuggageStatusVaule
                {
                    PNR = PNR,
                    Status = "Not Found"
                    
                };
            }
            // When several luggage bookings share the PNR, only the first one's Id is taken and
            // updated.
            long Id = Repository.LuggageBookings.Where(x => x.PNR.Equals(PNR)).FirstOrDefault().Id;
            // The row is loaded, changed and saved through a fresh context that is disposed
            // afterwards; Single throws unless exactly one row has this Id.
            using (var db = new RepositoryDataContext())
            {

                LuggageBooking lb = db.LuggageBookings.Single(x => x.Id == Id);

                lb.Status = luggageStatus[status];

                db.SubmitChanges();

            }

            FlightBooking fb = Repository.FlightBookings.Where(x => x.PNR.Equals(PNR)).FirstOrDefault();
            MailMessage msg = new MailMessage();
            msg.To.Add(fb.Email);
            msg.Subject = "Luggage Booking Status Change";
            msg.Body = " Luggage Booking for PNR : " + PNR + " \nStatus : "
                +luggageStatus[status];
            EmailHelper.SendMail(msg);
            return new LuggageStatusVaule
            {
                PNR = PNR,
                Status = luggageStatus[status]
            };

        }
        /// <summary>
        /// Response shape that holds the PNR and either the stage text or "Not Found".
        /// </summary>
        public class LuggageStatusVaule
        {
            public string PNR { get; set; }
            public string Status { get; set; }
        }

    }
}

/*
 * Creates a luggage booking for an existing flight booking found by PNR, then emails the address
 * stored on that flight booking. An unknown PNR returns an unsaved record with Status "Not Found"
 * and sends no mail.
 */
using FirstAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Http;
using System.Web.Http.Results;


namespace FirstAPI.Controllers
{
    public class LuggageBookingController : ApiController
    {
        RepositoryDataContext Repository;
        /// <summary>
        /// Maps the stage codes 0 to 5 to their text; this controller reads only the entry for code
        /// 0.
        /// </summary>
        Dictionary<int, String> luggageStatus;

        public LuggageBookingController()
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
        public LuggageBooking Post(String PNR, String Status)
        {
            LuggageBooking lug = new LuggageBooking();
            FlightBooking fb = Repository.FlightBookings.Where(x => x.PNR.Equals(PNR)).FirstOrDefault();
            if (fb == null)
            {
                return new LuggageBooking { PNR = PNR, Status = "Not Found" };
            }
            // The new row is inserted and saved through a separate context that is disposed after
            // SubmitChanges, while Repository is used only for the lookup. Status is stored
            // exactly as passed and is not translated through luggageStatus.
            using (var db = new RepositoryDataContext())
            {
                LuggageBooking lb = new LuggageBooking();
                lb.CustomerName = fb.CustomerName;
                lb.FlightName = fb.FlightName;
                lb.Status = Status;
                lb.PNR = PNR;
                lb.IsActive = true;
                db.LuggageBookings.InsertOnSubmit(lb);
                db.SubmitChanges();
                lug = lb;
            }

            MailMessage msg = new MailMessage();
            msg.To.Add(fb.Email);
            msg.Subject = "Luggage Booking Details";
            // The mail always reports the stage text for code 0, whatever Status was given.
            msg.Body = " Luggage Booking for PNR : " + PNR + " has initiated with Status : "
                + luggageStatus[0];
            EmailHelper.SendMail(msg);



            return lug;
        }

    }
}

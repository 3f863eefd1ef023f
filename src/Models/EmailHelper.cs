/*
 * Sends a prepared MailMessage through an SmtpClient built from default configuration, and
 * disposes the client once Send returns or throws.
 */
using System.Net.Mail;

namespace FirstAPI.Models
{
    public static class EmailHelper
    {
        public static void SendMail(MailMessage msg)
        {
            using (SmtpClient client = new SmtpClient())
            {
                client.Send(msg);
            }
        }
    }
}

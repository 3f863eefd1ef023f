/*
 * Checks login credentials against Users and mails a confirmation when they match. A separate
 * action lists all users, filling in only three of their fields.
 */
using FirstAPI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Http;


namespace FirstAPI.Controllers
{
    public class UserSelectController : ApiController
    {
        RepositoryDataContext Repository;

        public UserSelectController()
        {
            Repository = new RepositoryDataContext();
        }
        public LoginDetail Post(String employeeId, String password, String role)
        {

            // A user matches only when employee id, password and role all equal the posted values.
            // The login counts as successful when at least one row matches, and the mail goes to
            // the first match.
            List<User> Users = Repository.Users.Where(user => user.EmployeeId.Equals(employeeId)
            && user.Password.Equals(password) && user.Role.Equals(role)).ToList();
            if (Users.Any())
            {

                MailMessage msg = new MailMessage();
                msg.To.Add(Users.First().Email);
                msg.Subject = "Login Succesful from RalsaRo Hack";
                msg.Body = "Hi " + Users.First().EmployeeId
                    + " ,\nYou have Logied in RalsaRo Hack Succesfully.\n";
                EmailHelper.SendMail(msg);

            }
            return new LoginDetail
            {
                Status = Users.Any() ? "Success" : "Failed",
                EmployeeId = employeeId,
                Role = role
            };
        }
        public List<User> Post()
        {
            // AsEnumerable loads the rows and runs the projection in memory. The new User objects
            // carry only EmployeeId, Role and Email, so every other field, Password included,
            // keeps its default.
            return Repository.Users.AsEnumerable().Select(x => new User { EmployeeId = x.EmployeeId, Role = x.Role, Email = x.Email }).ToList();
        }
        public class LoginDetail
        {
            public string Status { get; set; }
            public string EmployeeId { get; set; }
            public string Role { get; set; }
        }
    }
}

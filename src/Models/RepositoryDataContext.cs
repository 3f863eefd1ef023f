/*
 * Defines a LINQ to SQL context and the four row classes it maps to the Flights, FlightBookings,
 * LuggageBookings and Users tables. Its connection comes from the "Repository" connection string,
 * and the provider named beside that string chooses the connection type. Each table property
 * returns the context's Table for its row type; queries and submitted changes go through it.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace FirstAPI
{
    public class RepositoryDataContext : DataContext
    {
        public RepositoryDataContext() : base(CreateConnection())
        {
        }

        /// <summary>
        /// Runs before the base constructor, so the DataContext always receives a connection built
        /// from configuration rather than a raw connection string.
        /// </summary>
        static DbConnection CreateConnection()
        {
            // If no "Repository" entry exists, settings is null and the next line throws
            // NullReferenceException.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Repository"];
            // GetFactory throws ArgumentException unless ProviderName is registered under
            // DbProviderFactories, so the configured name must match a registration.
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            // The connection is returned unopened; DataContext opens it as each query or
            // SubmitChanges needs it.
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }

        public Table<Flight> Flights { get { return GetTable<Flight>(); } }
        public Table<FlightBooking> FlightBookings { get { return GetTable<FlightBooking>(); } }
        public Table<LuggageBooking> LuggageBookings { get { return GetTable<LuggageBooking>(); } }
        public Table<User> Users { get { return GetTable<User>(); } }
    }

    [Table(Name = "Flights")]
    public class Flight
    {
        /// <summary>
        /// Only properties marked [Column] are mapped, and each maps to a column of the same name.
        /// </summary>
        [Column] public String FlightName { get; set; }
        [Column] public String From { get; set; }
        [Column] public String To { get; set; }
        /// <summary>
        /// The flight's date and its time of day are kept in two separate columns.
        /// </summary>
        [Column] public DateTime Date { get; set; }
        [Column] public TimeSpan Time { get; set; }
        [Column] public int Price { get; set; }
        [Column] public int Vacancy { get; set; }
    }

    [Table(Name = "FlightBookings")]
    public class FlightBooking
    {
        [Column] public String PNR { get; set; }
        [Column] public String CustomerName { get; set; }
        [Column] public String FlightName { get; set; }
        [Column] public String Email { get; set; }
    }

    [Table(Name = "LuggageBookings")]
    public class LuggageBooking
    {
        /// <summary>
        /// The database generates Id, so inserts leave it out and LINQ to SQL reads the new value
        /// back after SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public long Id { get; set; }
        [Column] public String PNR { get; set; }
        [Column] public String CustomerName { get; set; }
        [Column] public String FlightName { get; set; }
        [Column] public String Status { get; set; }
        [Column] public bool IsActive { get; set; }
    }

    [Table(Name = "Users")]
    public class User
    {
        [Column] public String EmployeeId { get; set; }
        [Column] public String Password { get; set; }
        [Column] public String Role { get; set; }
        [Column] public String Email { get; set; }
    }
}

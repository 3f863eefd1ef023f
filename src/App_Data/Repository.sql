CREATE TABLE Flights (FlightName TEXT, [From] TEXT, [To] TEXT, Date DATETIME, Time TEXT, Price INTEGER, Vacancy INTEGER);
CREATE TABLE FlightBookings (PNR TEXT, CustomerName TEXT, FlightName TEXT, Email TEXT);
CREATE TABLE LuggageBookings (Id INTEGER PRIMARY KEY AUTOINCREMENT, PNR TEXT, CustomerName TEXT, FlightName TEXT, Status TEXT, IsActive BOOLEAN);
CREATE TABLE Users (EmployeeId TEXT, Password TEXT, Role TEXT, Email TEXT);

#!/usr/bin/env bash
# Builds, makes a fresh src/App_Data/Repository.db with its own rows, starts ./run.sh on a
# port of its own and checks every job over HTTP.
cd "$(dirname "$0")/.."
dotnet build src/FirstAPI.csproj -nologo -v q || exit 1
DB=src/App_Data/Repository.db
rm -f $DB && sqlite3 $DB < src/App_Data/Repository.sql && sqlite3 $DB "
INSERT INTO Flights VALUES ('AI101','DEL','BOM','2026-12-20 00:00:00','10:30:00',4500,10),
  ('AI102','DEL','BOM','2026-12-20 00:00:00','18:00:00',4000,1),
  ('AI201','DEL','BLR','2026-12-20 00:00:00','08:00:00',3000,5),
  ('AI202','BLR','BOM','2026-12-20 00:00:00','13:00:00',2500,5),
  ('AI301','DEL','BOM','2026-12-21 00:00:00','09:00:00',4200,9);
INSERT INTO FlightBookings VALUES ('PNR1','Asha','AI101','asha@example.com');
INSERT INTO Users VALUES ('E1','pw1','admin','e1@example.com'),('E2','pw2','staff','e2@example.com');" || exit 1
export PORT=8181 LOGS=$(mktemp -d)
./run.sh & RUN=$!
trap 'kill $RUN; wait $RUN' EXIT
for i in $(seq 90); do curl -sf localhost:$PORT/api/values > /dev/null && break; sleep 1; done
passed=0 failed=0
has() { # has NAME TEXT EXPECTED: TEXT holds EXPECTED
  if [[ "$2" == *"$3"* ]]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: no '$3' in: $2"; fi
}
lacks() { # lacks NAME TEXT UNEXPECTED
  if [[ "$2" != *"$3"* ]]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL $1: '$3' in: $2"; fi
}
get() { curl -s -m 120 "localhost:$PORT/$1"; }
post() { curl -s -m 60 -X POST "localhost:$PORT/api/$1"; }

has home "$(get '')" "Home Page"
has values "$(get api/values)" '["value1","value2"]'
has value "$(get api/values/5)" '"value"'

flights=$(post 'FlightSearch?From=DEL&To=BOM&Date=2026-12-20&People=2')
has "flight search direct" "$flights" '"Name1":"AI101","From1":"DEL","To1":"BOM","Date11":"2026-12-20 00:00:00","Date12":"10:30:00","Price1":"4500","IsConnecting":"0"'
has "flight search connection" "$flights" '"Name1":"AI201","From1":"DEL","To1":"BLR"'
has "flight search connection" "$flights" '"IsConnecting":"1","Name2":"AI202","From2":"BLR","To2":"BOM"'
lacks "flight search seats" "$flights" AI102
lacks "flight search date" "$flights" AI301
has "my booking" "$(post 'MyBooking?PNR=PNR1')" '[{"PNR":"PNR1","CustomerName":"Asha","FlightName":"AI101","Email":"asha@example.com"}]'

has "luggage booking" "$(post 'LuggageBooking?PNR=PNR1&Status=0')" '"Id":1,"PNR":"PNR1","CustomerName":"Asha","FlightName":"AI101","Status":"0","IsActive":true'
has "luggage booking mail" "$(cat $LOGS/mail.log)" "To: asha@example.com'
b'Subject: Luggage Booking Details"
has "luggage booking mail" "$(cat $LOGS/mail.log)" "Status : Not yet Submitted"
has "luggage booking unknown" "$(post 'LuggageBooking?PNR=NONE&Status=0')" '"PNR":"NONE","CustomerName":null,"FlightName":null,"Status":"Not Found"'
has "luggage status" "$(post 'LuggageStatus?PNR=PNR1')" '"Id":1,"PNR":"PNR1","CustomerName":"Asha","FlightName":"AI101","Status":"0"'
has "status change" "$(post 'LuggageStatusChange?PNR=PNR1&Status=2')" '{"PNR":"PNR1","Status":"Security Checked"}'
has "status change mail" "$(cat $LOGS/mail.log)" "Subject: Luggage Booking Status Change"
has "status change mail" "$(cat $LOGS/mail.log)" "b'Status : Security Checked'"
has "status after change" "$(post 'LuggageStatus?PNR=PNR1')" '"Status":"Security Checked"'
has "status change unknown" "$(post 'LuggageStatusChange?PNR=NONE&Status=2')" '{"PNR":"NONE","Status":"Not Found"}'

has "login" "$(post 'UserSelect?employeeId=E1&password=pw1&role=admin')" '{"Status":"Success","EmployeeId":"E1","Role":"admin"}'
has "login mail" "$(cat $LOGS/mail.log)" "To: e1@example.com'
b'Subject: Login Succesful from RalsaRo Hack"
has "login wrong password" "$(post 'UserSelect?employeeId=E2&password=pw1&role=staff')" '"Status":"Failed"'
lacks "failed login mail" "$(cat $LOGS/mail.log)" "e2@example.com"
has "user list" "$(post UserSelect)" '[{"EmployeeId":"E1","Password":null,"Role":"admin","Email":"e1@example.com"},{"EmployeeId":"E2","Password":null'

has "help" "$(get Help)" '<a href="/Help/Api/POST-api-FlightSearch_From_To_Date_People">api/FlightSearch?'
api=$(get Help/Api/POST-api-FlightSearch_From_To_Date_People)
for parameter in From To Date People; do has "help api $parameter" "$api" "<li>$parameter (FromUri)</li>"; done
has "help api sample" "$api" "application/bson</h3>
    <pre>Binary JSON content"

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]

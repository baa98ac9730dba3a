/*
 * Integration tests that call each endpoint over HTTP through the ServiceTest helpers. They seed
 * rows with Insert, Resident and Dfn and check the returned JSON or the rows read back with Rows.
 * The seeded rows show which columns, flags and dates decide whether a row is listed and how it
 * appears in the reply. Times are compared after GermanToUtc.
 */
using System.Net;
using Newtonsoft.Json.Linq;

namespace Ixletor.Brabevio.Tests;

/// <summary>One test a job, called over HTTP with the database in the SQL Server stand-in.</summary>
public class JobTests : ServiceTest
{
    [Fact]
    public async Task Version_needs_no_token()
    {
        // A null token sends no credentials, yet /version answers, unlike /v1/config in the access
        // test, which gives 401.
        var response = await Send(HttpMethod.Get, "/version", null);

        Assert.Equal("""{"name":"Ixletor.Brabevio","version":"0.5.1"}""", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Users_are_the_active_staff_with_a_user_name()
    {
        // Of the three staff rows only the first, with status 3 and a user name, is listed. Its id
        // is 1 as the table's first row, and displayName and roles come back empty.
        Insert("INSERT tblPfleger (Vorname, Nachname, Benutzername, Status) VALUES (N'Anna', N'Berg', N'aberg', 3), (N'Otto', N'Alt', N'', 1), (N'Ina', N'Weg', N'iweg', 2)");

        var users = await Get("/v1/users");

        Assert.Equal("""[{"id":"1","firstName":"Anna","lastName":"Berg","displayName":"","roles":""}]""", users.ToString(Newtonsoft.Json.Formatting.None));
    }

    [Fact]
    public async Task Areas_are_the_stations_by_name()
    {
        // Areas come back sorted by station name, and the station name serves as both id and name.
        Insert("INSERT tblStation (Station) VALUES (N'Rosengarten'), (N'Lindenhof')");

        var areas = await Get("/v1/areas");

        Assert.Equal(["Lindenhof", "Rosengarten"], areas.Select(a => (string)a["id"]!));
        Assert.Equal("Lindenhof", (string)areas[0]!["name"]!);
    }

    [Fact]
    public async Task Config_is_the_fixed_documentation_configuration()
    {
        // The answer needs no seeded rows; intake category 1000 is also the one SetMeasureForms
        // gives fluid intake measures.
        var config = await Get("/v1/config");

        Assert.True((bool)config["measure"]!["isEnabled"]!);
        Assert.Equal(["00:00:00", "06:00:00", "08:00:00", "11:00:00", "13:00:00", "19:30:00"], config["measure"]!["timeFrames"]!.Select(t => (string)t["start"]!));
        Assert.Equal("1000", (string)config["fluidIntake"]!["categories"]![0]!["id"]!);
        Assert.False((bool)config["fluidOutput"]!["isCategoryEnabled"]!);
    }

    [Fact]
    public async Task Residents_are_those_living_on_the_station_today()
    {
        // Two residents come from plain Resident calls and one from Resident("B"). A fourth, whose
        // only occupancy of station A has ended, must not appear for areaId=A, and neither must
        // the B one.
        var maria = Resident();
        var karl = Resident();
        Resident("B");
        var gone = Insert("INSERT tblSenior (Nachname, Vorname) VALUES (N'Alt', N'Otto')");
        Insert("INSERT tblSeniorBelegung (SeniorID, Station, Zimmer, Von, Bis) VALUES (@gone, 'A', '3', '20200101', '20210101')", new { gone });
        // Only the first resident has a tblSenior1 row, so W becomes FEMALE, while the second
        // falls back to a fixed birthdate and OTHER. Room 12 is not seeded here, so it comes from
        // the Resident helper.
        Insert("INSERT tblSenior1 (SeniorID, Geburtsdatum, Geschlecht) VALUES (@maria, '1940-05-01', 'W')", new { maria });

        var residents = await Get("/v1/residents?areaId=A");

        Assert.Equal([maria.ToString(), karl.ToString()], residents.Select(r => (string)r["id"]!));
        Assert.Equal(("1940-05-01", "FEMALE", "12"), ((string)residents[0]!["birthdate"]!, (string)residents[0]!["gender"]!, (string)residents[0]!["room"]!));
        Assert.Equal(("1900-01-01", "OTHER"), ((string)residents[1]!["birthdate"]!, (string)residents[1]!["gender"]!));
        // Pages count from 0: with limit 1, page 1 holds the second resident. residentIds narrows
        // the list to the residents it names.
        var secondPage = await Get("/v1/residents?areaId=A&limit=1&page=1");
        Assert.Equal(karl.ToString(), (string)secondPage.Single()["id"]!);
        Assert.Equal(karl.ToString(), (string)(await Get($"/v1/residents?areaId=A&residentIds={karl}")).Single()["id"]!);
    }

    [Fact]
    public async Task Resident_details_image_sis_and_wounds_answer_as_fixed()
    {
        // Resident 1 is never seeded, yet the details and the PUT calls succeed and the image
        // answers 404. The sis list is still empty after its PUT, so nothing sent there is kept.
        var token = Token();

        Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Get, "/v1/residents/1", token)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Get, "/v1/residents/1/image", token)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Put, "/v1/residents/1/image", token, "aW1hZ2U=")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Put, "/v1/residents/1/sis", token, new { })).StatusCode);
        Assert.Empty(await Get("/v1/residents/1/sis"));
        Assert.Empty(await Get("/v1/residents/1/wounds"));
    }

    [Fact]
    public async Task Medications_are_those_running_in_the_window()
    {
        var resident = Resident();
        const string sql = "INSERT tblSeniorMedikament2 (SeniorID, Medikament, Einheit, Verabreichungsart, BedarfMedi, Mo, Mi, Ab, Na, Intervall, Indikation, Beginn, Ende) VALUES (@resident, @name, N'Tbl', N'oral', @demand, '1', '0', '1', '0', N'täglich', @indication, @start, @end)";
        // The first medication runs from five days ago to five days ahead; the second ended three
        // days ago and has BedarfMedi 1.
        var running = Insert(sql, new { resident, name = "Ibuprofen", demand = 0, indication = "Schmerzen", start = DateTime.Today.AddDays(-5), end = DateTime.Today.AddDays(5) });
        Insert(sql, new { resident, name = "Alt", demand = 1, indication = (string?)null, start = DateTime.Today.AddDays(-9), end = DateTime.Today.AddDays(-3) });

        var medications = await Get($"/v1/residents/{resident}/medications");

        var medication = medications.Single();
        Assert.Equal(running.ToString(), (string)medication["id"]!);
        // The name is prefixed D for BedarfMedi 0 (E for 1, see below) and followed by unit and
        // route in brackets. The comment lists Mo, Mi, Ab, Na, the interval, then the indication
        // in brackets.
        Assert.Equal("D Ibuprofen [Tbl oral]", (string)medication["name"]!);
        Assert.Equal("Mo: 1 Mi: 0 Ab: 1 Na: 0 täglich [Schmerzen]", (string)medication["comment"]!);
        Assert.Equal((GermanToUtc(DateTime.Today.AddDays(-5)), GermanToUtc(DateTime.Today.AddDays(5))), ((DateTime)medication["start"]!, (DateTime)medication["end"]!));
        // With from set to four days ago, the medication that ended three days ago is included as
        // well, exactly once.
        Assert.Single(await Get($"/v1/residents/{resident}/medications?from={DateTime.Today.AddDays(-4):yyyy-MM-dd}"), m => (string)m["name"]! == "E Alt [Tbl oral]");
    }

    [Fact]
    public async Task Events_are_care_reports_and_documented_measures()
    {
        var resident = Resident();
        var at = DateTime.Today.AddHours(9);
        // A care report by staff member 4, and a later one with Status 0 that must not be listed.
        var report = Insert("INSERT tblBericht (SeniorID, PflegerID, ATL, Datum, Stichwort, Bericht, Status) VALUES (@resident, 4, 0, @at, N'Pflege', N'Gut geschlafen', 1)", new { resident, at });
        Insert("INSERT tblBericht (SeniorID, ATL, Datum, Stichwort, Bericht, Status) VALUES (@resident, 0, @now, N'Pflege', N'gelöscht', 0)", new { resident, now = DateTime.Now });
        var vital = Dfn(resident, "Blutdruck messen; ", "120/80", 1);
        Dfn(resident, "Körpertemperatur messen", "36,5 °C", 3);
        Dfn(resident, "Flüssigkeitszufuhr", "250 ml", 1);

        // Of the three tblDFN rows, only the blood pressure row comes back as an event for the
        // forms Bericht and Massnahme.
        var events = await Get($"/v1/events?residentIds={resident}&forms=Bericht&forms=Massnahme");

        // Report ids are set apart from DFN ids by bit 31: report id 1 is sent as 2147483649,
        // while the DFN row keeps its own id.
        Assert.Equal([(report | 1L << 31).ToString(), vital.ToString()], events.Select(e => (string)e["id"]!));
        Assert.Equal(("CARE_REPORT", "Gut geschlafen", "4"), ((string)events[0]!["forms"]![0]!["type"]!, (string)events[0]!["forms"]![0]!["text"]!, (string)events[0]!["createdBy"]!));
        Assert.Equal(GermanToUtc(at), (DateTime)events[0]!["createdAt"]!);
        var form = events[1]!["forms"]!.Single();
        Assert.Equal(("VITAL", "BLOOD_PRESSURE", 120m, 80m, "120/80"), ((string)form["type"]!, (string)form["vital"]!["type"]!, (decimal)form["vital"]!["systolic"]!, (decimal)form["vital"]!["diastolic"]!, (string)form["comment"]!));
    }

    [Fact]
    public async Task Measures_carry_status_forms_and_the_measure_text()
    {
        var resident = Resident();
        var measure = Insert("INSERT tblMaßnahme (Beschreibung) VALUES (N'<p>Blutdruck messen</p><p>im Sitzen &amp; in Ruhe</p>')");
        var order = Insert("INSERT tblMaßnahmeAuftrag (SeniorID, MaßnahmeID) VALUES (@resident, @measure)", new { resident, measure });
        var now = DateTime.Today.AddHours(9);
        var todo = Dfn(resident, "Blutdruck messen", null, 3, now, order);
        var done = Dfn(resident, "Lagern", "ok", 1, now.AddMinutes(-1));
        var refused = Dfn(resident, "Lagern", null, 1 | 2 | 128, now.AddMinutes(-2));
        var check = Dfn(resident, "Lagern", null, 1 | 2 | 256, now.AddMinutes(-3));
        Dfn(resident, "Lagern", null, 2, now.AddMinutes(-4));

        var measures = await Get($"/v1/measures?residentIds={resident}");

        Assert.Equal([(todo, "TODO"), (done, "DONE"), (refused, "NONCOMPLIANCE"), (check, "CHECK_REQUIRED")],
            measures.Select(m => (long.Parse((string)m["id"]!), (string)m["status"]!)));
        Assert.Equal("Blutdruck messen\nim Sitzen & in Ruhe", (string)measures[0]!["description"]!);
        Assert.Equal(GermanToUtc(now), (DateTime)measures[0]!["dueAt"]!);
        // The blood pressure row gets a vital form and the Lagern row gets none, just as Lagern
        // gives no form in FormsHelper.
        Assert.Equal("""[{"type":"VITAL","vital":"BLOOD_PRESSURE"}]""", measures[0]!["forms"]!.ToString(Newtonsoft.Json.Formatting.None));
        Assert.Empty(measures[1]!["forms"]!);
    }

    [Fact]
    public async Task Posted_vital_comes_back_as_an_event()
    {
        var resident = Resident();
        var at = DateTime.Today.AddHours(9);

        await Post(new
        {
            type = "INFORMATION",
            residentId = resident.ToString(),
            createdAt = at,
            forms = new object[] { new { type = "VITAL", vital = new { type = "BLOOD_PRESSURE", systolic = 120, diastolic = 80 } } },
        });

        var posted = (await Get($"/v1/events?residentIds={resident}&forms=Massnahme")).Single();
        var form = posted["forms"]!.Single();
        Assert.Equal(GermanToUtc(at), (DateTime)posted["createdAt"]!);
        Assert.Equal((120m, 80m), ((decimal)form["vital"]!["systolic"]!, (decimal)form["vital"]!["diastolic"]!));
        // The body names no staff member, yet the stored row has PflegerID 7, so that value comes
        // from the caller's token.
        Assert.Equal(7L, (long)Rows("SELECT PflegerID FROM tblDFN").Single().PflegerID);
    }

    [Fact]
    public async Task Task_done_marks_the_measure_done()
    {
        var resident = Resident();
        var measure = Dfn(resident, "Lagern", null, 3, DateTime.Now.AddHours(-1));

        // TASK_DONE names the DFN row by measureId; afterwards that row is DONE, and the care
        // report text is in its Bemerkung.
        await Post(new { type = "TASK_DONE", residentId = resident.ToString(), measureId = measure.ToString(), createdAt = DateTime.Now, careReport = new { text = "ruhig" } });

        Assert.Equal("DONE", (string)(await Get($"/v1/measures?residentIds={resident}")).Single()["status"]!);
        Assert.Equal("ruhig", (string)Rows("SELECT Bemerkung FROM tblDFN WHERE DFNID = @measure", new { measure }).Single().Bemerkung);
    }

    [Fact]
    public async Task Access_needs_a_token_for_a_known_tenant()
    {
        // No token gives 401 and Token("r_other") gives 403. A token without sub may read but is
        // refused when posting events, and a tenant without a connection string gives 400 with the
        // message shown.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Send(HttpMethod.Get, "/v1/config", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Send(HttpMethod.Get, "/v1/config", Token("r_other"))).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await Send(HttpMethod.Get, "/v1/config", Token(sub: null))).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Send(HttpMethod.Post, "/v1/events", Token(sub: null), new { type = "INFORMATION" })).StatusCode);
        var unknown = await Send(HttpMethod.Get, "/v1/users", Token("r_db_unknown"));
        Assert.Equal((HttpStatusCode.BadRequest, "No connectionstring provided!"), (unknown.StatusCode, await unknown.Content.ReadAsStringAsync()));
    }
}

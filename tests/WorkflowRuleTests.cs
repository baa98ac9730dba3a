/*
 * Drives the service through HTTP and then reads the tables back with direct SQL. This checks how
 * each event type and form turns into tblDFN and tblBericht rows and Status values. Every test
 * seeds its own resident and measures in a fresh database. The failure test drops tables partway
 * through so that later statements fail. The last test calls DbConnectionProvider directly with a
 * hand-built principal instead of going through HTTP.
 */
using System.Net;
using System.Security.Claims;
using Dapper;
using Ixletor.Brabevio.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;

namespace Ixletor.Brabevio.Tests;

/// <summary>The rules that the database jobs rest on, through the service and the stand-in.</summary>
public class WorkflowRuleTests : ServiceTest
{
    [Fact]
    public async Task Events_refuse_a_form_they_do_not_read()
    {
        // Bericht is accepted, so only VITAL is named in the 400 body.
        var response = await Send(HttpMethod.Get, "/v1/events?residentIds=1&forms=Bericht&forms=VITAL", Token());

        Assert.Equal((HttpStatusCode.BadRequest, "form 'VITAL' not supported!"), (response.StatusCode, await response.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task Fluid_events_keep_only_the_fluid_rows()
    {
        // The pulse row is also a DFN, so the filter has to drop it by its title; the two fluid
        // titles stay.
        var resident = Resident();
        var intake = Dfn(resident, "Flüssigkeitszufuhr", "250 ml", 1);
        var output = Dfn(resident, "Flüssigkeitsausfuhr", "300 ml", 1);
        Dfn(resident, "Puls messen", "70 bpm", 1);

        var events = await Get($"/v1/events?residentIds={resident}&forms=FluidMenge&forms=FluidArt");

        // The row inserted later, output, is expected first and intake second.
        Assert.Equal([output.ToString(), intake.ToString()], events.Select(e => (string)e["id"]!));
        // The intake row's remark "250 ml" comes back as amount 250 and type FLUID_INTAKE. The
        // category "1000" is checked as it stands.
        Assert.Equal(("FLUID_INTAKE", 250m, "1000"), ((string)events[1]!["forms"]![0]!["type"]!, (decimal)events[1]!["forms"]![0]!["amount"]!, (string)events[1]!["forms"]![0]!["categoryId"]!));
    }

    [Fact]
    public async Task Information_picks_its_statement_by_measure_and_report()
    {
        var resident = Resident();
        var measure = Dfn(resident, "Lagern", null, 1, DateTime.Now.AddHours(-1));
        // 31 characters. The assertions below show that text of this length goes to tblBericht,
        // while the four-character "kurz" stays in Bemerkung.
        var longText = new string('x', 31);
        object Information(string? measureId, string text) => new
        {
            type = "INFORMATION", residentId = resident.ToString(), measureId, createdAt = DateTime.Now,
            forms = new object[] { new { type = "FILL_IN_EDITOR", text } },
        };

        // With no measureId, each post creates a new DFN titled "mobile Dokumentation" rather than
        // touching the existing measure.
        await Post(Information(null, "kurz"));
        await Post(Information(null, longText));
        await Post(Information(measure.ToString(), "neu"));

        // Expected rows by DFNID: the seeded measure now has Bemerkung "neu", then the short post
        // with "kurz", then the long post with an empty Bemerkung. Only the long post created a
        // report, and it is linked to that third row.
        var dfns = Rows("SELECT DFNID, Beschreibung, Bemerkung FROM tblDFN ORDER BY DFNID");
        Assert.Equal([("Lagern", "neu"), ("mobile Dokumentation", "kurz"), ("mobile Dokumentation", "")], dfns.Select(d => ((string)d.Beschreibung, (string?)d.Bemerkung)));
        var report = Rows("SELECT DFNID, Bericht, Stichwort FROM tblBericht").Single();
        Assert.Equal(((long)dfns[2].DFNID, longText), ((long)report.DFNID, (string)report.Bericht));

        // Long text on an existing measure clears the measure's Bemerkung to "" and writes a
        // report whose Stichwort is the measure's title, Lagern.
        await Post(Information(measure.ToString(), longText));

        Assert.Equal("", (string)Rows("SELECT Bemerkung FROM tblDFN WHERE DFNID = @measure", new { measure }).Single().Bemerkung);
        Assert.Single(Rows("SELECT BerichtID FROM tblBericht WHERE DFNID = @measure AND Stichwort = N'Lagern'", new { measure }));
    }

    [Fact]
    public async Task Postponed_measure_is_closed_and_copied_to_the_new_date()
    {
        var resident = Resident();
        // Starting status 1|2|4|256 = 263.
        var measure = Dfn(resident, "Lagern", null, 1 | 2 | 4 | 256);
        var postponedTo = DateTime.Today.AddDays(1).AddHours(8);

        await Post(new { type = "TASK_POSTPONED", residentId = resident.ToString(), measureId = measure.ToString(), createdAt = DateTime.Now, postponedTo, careReport = new { text = "später" } });

        var rows = Rows("SELECT Status, Bemerkung, PflegerID, Datum FROM tblDFN ORDER BY DFNID");
        // The original row ends at status 129 and gets a Bemerkung with the new date, for example
        // "auf 05.03.2024 versch.". The copy is status 71, with no PflegerID and Datum equal to
        // postponedTo. Datum is parsed from the text the server returns.
        Assert.Equal((129L, $"auf {postponedTo:dd.MM.yyyy} versch."), ((long)rows[0].Status, (string)rows[0].Bemerkung));
        Assert.Equal((71L, null, postponedTo), ((long)rows[1].Status, (long?)rows[1].PflegerID, DateTime.Parse((string)rows[1].Datum)));
        // The care report is attached to the original measure, not to the copy.
        Assert.Equal("später", (string)Rows("SELECT Bericht FROM tblBericht WHERE DFNID = @measure", new { measure }).Single().Bericht);
    }

    [Fact]
    public async Task Noncompliance_replaces_the_whole_status()
    {
        var resident = Resident();
        // Status 3. Setting a flag on top of it would keep 3's bits, for example 3|16384 = 16387,
        // but the expected 16385 shows the old value is not kept.
        var measure = Dfn(resident, "Lagern", null, 3);

        await Post(new { type = "NONCOMPLIANCE", residentId = resident.ToString(), measureId = measure.ToString(), createdAt = DateTime.Now });

        Assert.Equal(16385L, (long)Rows("SELECT Status FROM tblDFN").Single().Status);
    }

    [Fact]
    public async Task A_failing_statement_comes_back_as_bad_request_without_details()
    {
        var resident = Resident();
        var measure = Dfn(resident, "Lagern", null, 3).ToString();
        var longText = new string('x', 31);
        // Every failure, whether from bad input or a missing table, must produce the same 400 body
        // and no error details.
        async Task Fails(HttpMethod method, string url, object? body = null)
        {
            var response = await Send(method, url, Token(), body);
            Assert.Equal((HttpStatusCode.BadRequest, "request failed, see the service log!"), (response.StatusCode, await response.Content.ReadAsStringAsync()));
        }

        // A residentId of "x1" makes the insert fail and gives the generic error.
        await Fails(HttpMethod.Post, "/v1/events", new
        {
            type = "INFORMATION", residentId = "x1", createdAt = DateTime.Now,
            forms = new object[] { new { type = "FILL_IN_EDITOR", text = "kurz" } },
        });
        // Rows runs any statement, so it is also used to drop tables. From here on, every path
        // that reads or writes tblBericht fails: the Bericht query, long text given as a form or
        // as careReport, and a postponement carrying a care report.
        Rows("DROP TABLE tblBericht");
        await Fails(HttpMethod.Get, $"/v1/events?residentIds={resident}&forms=Bericht");
        await Fails(HttpMethod.Post, "/v1/events", new { type = "TASK_DONE", residentId = resident.ToString(), measureId = measure, createdAt = DateTime.Now, forms = new object[] { new { type = "FILL_IN_EDITOR", text = longText } } });
        await Fails(HttpMethod.Post, "/v1/events", new { type = "TASK_DONE", residentId = resident.ToString(), measureId = measure, createdAt = DateTime.Now, careReport = new { text = longText } });
        await Fails(HttpMethod.Post, "/v1/events", new { type = "TASK_POSTPONED", residentId = resident.ToString(), measureId = measure, createdAt = DateTime.Now, postponedTo = DateTime.Today.AddDays(1), careReport = new { text = "später" } });
        // Without tblDFN, both the Massnahme events and the measures endpoint fail.
        Rows("DROP TABLE tblDFN");
        await Fails(HttpMethod.Get, $"/v1/events?residentIds={resident}&forms=Massnahme");
        await Fails(HttpMethod.Get, $"/v1/measures?residentIds={resident}");
        Rows("DROP TABLE tblSeniorMedikament2");
        await Fails(HttpMethod.Get, $"/v1/residents/{resident}/medications");
    }

    [Fact]
    public async Task Connection_carries_the_token_as_read_only_session_keys()
    {
        // The provider only needs the connection string here. The claims are the same ones Token
        // puts into a token.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["ConnectionStrings:demo"] = ConnectionString }).Build();
        var user = new ClaimsPrincipal(new ClaimsIdentity([new Claim("aud", "r_db_demo"), new Claim("sub", "7&app&key"), new Claim("pvalue", "3")], "test"));
        var provider = new DbConnectionProvider(configuration, new HttpContextAccessor { HttpContext = new DefaultHttpContext { User = user } });

        using var cn = await provider.CreateConnection();
        // The test opens the returned connection itself before querying it.
        cn.Open();

        // The sub claim "7&app&key" and pvalue "3" are expected to appear as session keys
        // PflegerId = 7 and PValue = 3.
        Assert.Equal((7L, 3L), (cn.QuerySingle<long>("SELECT SESSION_CONTEXT(N'PflegerId')"), cn.QuerySingle<long>("SELECT SESSION_CONTEXT(N'PValue')")));
        // Setting PflegerId again throws, so SQL running later on this connection cannot change
        // the identity.
        Assert.Throws<SqlException>(() => cn.Execute("EXEC sp_set_session_context @key=N'PflegerId', @value=1"));
        // With audience r_db_none, and demo the only configured connection string,
        // CreateConnection returns null rather than a connection.
        user = new ClaimsPrincipal(new ClaimsIdentity([new Claim("aud", "r_db_none")], "test"));
        Assert.Null(await new DbConnectionProvider(configuration, new HttpContextAccessor { HttpContext = new DefaultHttpContext { User = user } }).CreateConnection());
    }
}

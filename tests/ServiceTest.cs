/*
 * Runs the service in-process through WebApplicationFactory next to a TdsServer that listens on a
 * free port and keeps its data in a new temp database file. In-memory configuration points the
 * service at that server and sets up bearer validation, with a signing key that is random for each
 * test run. Token produces JWTs that this configuration accepts. Send, Get and Post call the
 * hosted service, while Insert, Rows and the seeding helpers talk SQL straight to the same server.
 * Dispose takes all of it down again.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using Dapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SqlServerStandIn;

namespace Ixletor.Brabevio.Tests;

/// <summary>
/// The service as the program joins it, beside the SQL Server stand-in on a free port with a
/// database file of its own; tokens are signed with a key given through the configuration.
/// </summary>
public abstract class ServiceTest : IDisposable
{
    /// <summary>
    /// Static, so every test instance in the process signs and validates with the same random key,
    /// and any token from Token passes every host built here.
    /// </summary>
    private static readonly byte[] Key = RandomNumberGenerator.GetBytes(32);

    /// <summary>
    /// A new GUID for each instance gives every test its own empty database file, so tests never
    /// see each other's rows or identity values.
    /// </summary>
    private readonly string databaseFile = Path.Combine(Path.GetTempPath(), $"brabevio-{Guid.NewGuid():N}.db");
    private readonly TdsServer server;
    private readonly WebApplicationFactory<Program> factory;

    protected string ConnectionString { get; }

    protected ServiceTest()
    {
        // Port 0 lets the server pick a free port, and server.Port reports it for the connection
        // string below.
        server = new TdsServer(0, databaseFile);
        ConnectionString = $"Server=127.0.0.1,{server.Port};Database=demo;User Id=sa;Password=test;Encrypt=False";
        // The keys follow configuration paths, and the indexed ValidAudiences entries bind as an
        // array, so tokens for all three audiences authenticate and later checks can be tested
        // with each of them.
        var settings = new Dictionary<string, string?>
        {
            ["ConnectionStrings:demo"] = ConnectionString,
            ["Authentication:Schemes:Bearer:ValidIssuer"] = "test",
            ["Authentication:Schemes:Bearer:ValidAudiences:0"] = "r_db_demo",
            ["Authentication:Schemes:Bearer:ValidAudiences:1"] = "r_db_unknown",
            ["Authentication:Schemes:Bearer:ValidAudiences:2"] = "r_other",
            ["Authentication:Schemes:Bearer:SigningKeys:0:Issuer"] = "test",
            ["Authentication:Schemes:Bearer:SigningKeys:0:Value"] = Convert.ToBase64String(Key),
        };
        // Added in ConfigureAppConfiguration after the app's own sources, these in-memory values
        // win over any setting with the same key.
        factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
            builder.ConfigureAppConfiguration((_, config) => config.AddInMemoryCollection(settings)));
    }

    /// <summary>
    /// With the defaults the token carries audience r_db_demo, pvalue "3" and the sub claim.
    /// Passing null for sub leaves that claim out entirely, not empty.
    /// </summary>
    protected static string Token(string audience = "r_db_demo", string? sub = "7&app&key")
    {
        var claims = new Dictionary<string, object> { ["aud"] = audience, ["pvalue"] = "3" };
        if (sub != null)
            claims["sub"] = sub;
        return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = "test",
            Claims = claims,
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Key), SecurityAlgorithms.HmacSha256),
        });
    }

    /// <summary>A German local time, as the host database keeps it, in UTC.</summary>
    protected static DateTime GermanToUtc(DateTime local) =>
        TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin"));

    /// <summary>
    /// A new client on every call keeps the Authorization header from one request out of the next,
    /// and a null token sends the request with no header at all. The body is serialised with
    /// Newtonsoft, which keeps property names as they are written in the anonymous objects.
    /// </summary>
    protected Task<HttpResponseMessage> Send(HttpMethod method, string url, string? token, object? body = null)
    {
        var client = factory.CreateClient();
        if (token != null)
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        var request = new HttpRequestMessage(method, url);
        if (body != null)
            request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        return client.SendAsync(request);
    }

    /// <summary>
    /// Always sends the default token. Because the response text is the assertion message, a
    /// failing test shows the service's own error body.
    /// </summary>
    protected async Task<JToken> Get(string url)
    {
        var response = await Send(HttpMethod.Get, url, Token());
        var text = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == HttpStatusCode.OK, text);
        return JToken.Parse(text);
    }

    /// <summary>
    /// Posts the event with the default token and expects 200. The response text becomes the
    /// assertion message on failure.
    /// </summary>
    protected async Task Post(object submitEvent)
    {
        var response = await Send(HttpMethod.Post, "/v1/events", Token(), submitEvent);
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
    }

    /// <summary>Runs T-SQL through the stand-in, as the service does; gives SCOPE_IDENTITY().</summary>
    protected long Insert(string sql, object? parameters = null)
    {
        // The appended SELECT runs in the same batch, so ExecuteScalar returns the identity made
        // by the statement in front of it.
        using var cn = new SqlConnection(ConnectionString);
        return cn.ExecuteScalar<long>(sql + "; SELECT SCOPE_IDENTITY()", parameters);
    }

    protected List<dynamic> Rows(string sql, object? parameters = null)
    {
        using var cn = new SqlConnection(ConnectionString);
        return cn.Query(sql, parameters).ToList();
    }

    /// <summary>
    /// Adds one resident plus an occupancy row on the given station, valid from 2020-01-01. Tests
    /// pass the returned id as residentIds or residentId.
    /// </summary>
    protected long Resident(string station = "A")
    {
        var id = Insert("INSERT tblSenior (Nachname, Vorname) VALUES (N'Huber', N'Maria')");
        Insert("INSERT tblSeniorBelegung (SeniorID, Station, Zimmer, Von) VALUES (@id, @station, '12', '20200101')", new { id, station });
        return id;
    }

    /// <summary>
    /// Datum and ErledigtAm both take date, which defaults to now. PflegerID is fixed at 1 and ATL
    /// at 2, and the DFNID comes back.
    /// </summary>
    protected long Dfn(long resident, string title, string? remark, int status, DateTime? date = null, long? order = null) =>
        Insert("INSERT tblDFN (SeniorID, MaßnAuftragID, PflegerID, ATL, Datum, ErledigtAm, Beschreibung, Bemerkung, Status) VALUES (@resident, @order, 1, 2, @date, @date, @title, @remark, @status)",
            new { resident, order, date = date ?? DateTime.Now, title, remark, status });

    /// <summary>
    /// Order matters here: the host stops first, so it opens no more connections, and then the
    /// server closes. Pooled client connections to its port are cleared before the file they used
    /// is deleted.
    /// </summary>
    public void Dispose()
    {
        factory.Dispose();
        server.Dispose();
        SqlConnection.ClearAllPools();
        File.Delete(databaseFile);
    }
}

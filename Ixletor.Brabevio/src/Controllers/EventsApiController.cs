/*
 * Serves the events endpoint by reading care reports and measure entries from a SQL database with
 * Dapper and shaping them into Event objects. V1EventsGet turns each requested form into an enum
 * value, hands it to GetBerichte or GetDfns, and appends the events each helper returns inside an
 * Ok result. Both helpers open their own connection from the injected provider and use the same
 * resident, date and paging parameters. A helper signals failure with a BadRequest result, which
 * stops the loop and is returned instead of the partial list.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using static Ixletor.Brabevio.Gen.Controllers.EventsApiController;
using System.Data;
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;
using System.Xml.Serialization;
using Dapper;
using Ixletor.Brabevio.Services;
using System.Threading.Tasks;
using System.Collections.Generic;
using Ixletor.Brabevio.Gen;

namespace Ixletor.Brabevio.Controllers
{
    public class EventsApiController : Gen.Controllers.EventsApiController
    {
        /// <summary>
        /// Hands out a fresh connection for each query. It may yield null, which both helpers
        /// answer with a 400.
        /// </summary>
        private DbConnectionProvider dbConnectionProvider;
        private ILogger<EventsApiController> logger;

        public EventsApiController(DbConnectionProvider dbConnectionProvider, ILogger<EventsApiController> logger)
        {
            this.dbConnectionProvider = dbConnectionProvider;
            this.logger = logger;            
        }

        /// <summary>
        /// gets events
        /// </summary>
        /// <param name="residentIds">by default empty list as parameter</param>
        /// <param name="forms">by default empty list as parameter</param>
        /// <param name="from">by default today -10 days as DateTime as parameter</param>
        /// <param name="to">by default today +10 days as DateTime as parameter</param>
        /// <param name="limit">by default (decimal)1000 as parameter</param>
        /// <param name="page">by default (decimal)0 as parameter</param>
        public async override Task<IActionResult> V1EventsGet([FromQuery (Name="residentIds")]List<string> residentIds, [FromQuery (Name="forms")]List<string> forms, [FromQuery (Name="from")]DateTime? from, [FromQuery (Name="to")]DateTime? to, [FromQuery (Name="limit")]decimal? limit, [FromQuery (Name="page")]decimal? page)
        {
            // Every requested form name is converted up front. With an empty forms list the loop
            // never runs and the response is an empty list, even though residentIds and dates are
            // given. A form named twice, or FluidMenge beside FluidArt, is read once.
            EventFormsInner.TypeEnum[] formTypes = forms.Select(x => x.ToEnum<EventFormsInner.TypeEnum>())
                .DistinctBy(x => x == EventFormsInner.TypeEnum.FluidArt ? EventFormsInner.TypeEnum.FluidMenge : x).ToArray();

            // Results are appended in the order the forms were requested, with no sorting across
            // forms, so the list is ordered by descending id only within each form's block.
            var resultEvents = new List<Event>();
            // Each form triggers its own query with the same paging, so each form contributes up
            // to limit rows. FluidMenge and FluidArt both run the fluid query.
            foreach (EventFormsInner.TypeEnum form in formTypes)
            {
                IActionResult result;
                switch (form)
                {
                    case EventFormsInner.TypeEnum.Bericht:
                        result = await GetBerichte(residentIds, forms, from, to, limit, page);
                        break;
                    case EventFormsInner.TypeEnum.Massnahme:
                        result = await GetDfns(residentIds, forms, from, to, limit, page, false);
                        break;
                    case EventFormsInner.TypeEnum.FluidMenge:
                    case EventFormsInner.TypeEnum.FluidArt:
                        result = await GetDfns(residentIds, forms, from, to, limit, page, true);
                        break;
                    default:
                        result = BadRequest($"form '{form}' not supported!");
                        break;
                }

                // Only an OkObjectResult carrying events is merged. The helpers' projections are
                // lazy, so AddRange is where they actually run; Dapper's default buffered query
                // has already read every row before the connection was disposed.
                if (result is OkObjectResult okObjectResult && okObjectResult.Value is IEnumerable<Event> events)
                {
                    resultEvents.AddRange(events);
                }
                else if (result is BadRequestObjectResult badRequestObjectResult)
                {
                    return badRequestObjectResult;
                }
                else
                {
                    return BadRequest("unexpected result " + result?.GetType().Name);
                }
            }

            return Ok(resultEvents);
        }

        private async Task<IActionResult> GetBerichte(List<string> residentIds, List<string> forms, DateTime? from, DateTime? to, decimal? limit, decimal? page)
        {
            // Each call opens and disposes its own connection. A null connection means the
            // provider had no connection string, and V1EventsGet returns this 400 at once.
            using (IDbConnection cn = await dbConnectionProvider.CreateConnection())
            {
                if (cn == null)
                    return BadRequest("No connectionstring provided!");

                string sql = "";
                try
                {
                    // Setting bit 31 of the id marks report rows: BerichtID 5 becomes 5 |
                    // 2147483648 = 2147483653, while the DFN query returns DFNID unchanged. The
                    // three NULL columns stand where the DFN query returns Wert1 to Wert3. Only
                    // rows with bit 0 of Status set, a date inside the inclusive range and a
                    // non-empty report text are read, newest id first.
                    sql =
@"SELECT convert(bigint,BerichtID) | power(convert(bigint,2),31) AS Id, SeniorID AS ResidentId, PflegerID as CreatedBy,
		                    Datum AS CreatedAt2, Stichwort, Bericht AS [Text],
		                    NULL, NULL, NULL
	                    FROM tblBericht
	                    WHERE SeniorID IN @SeniorIds AND Status & 1 = 1 AND (Datum BETWEEN @Von AND @Bis)
		                    AND LEN(coalesce(Bericht,'')) > 0
                        ORDER BY BerichtID desc
                        OFFSET @Offset ROWS FETCH NEXT @Limit ROWS ONLY";

                    // Dapper expands SeniorIds into one parameter per id for the IN list. Offset
                    // is page times limit: page 2 with limit 50 skips 100 rows and fetches 50.
                    // Casting the decimals to long truncates, so limit 2.7 fetches 2 rows. With no
                    // dates, the window runs from midnight ten days ago to midnight ten days
                    // ahead, so entries later on that last day fall outside it.
                    var events = await cn.QueryAsync<EventDapper>(sql, new
                    {
                        SeniorIds = residentIds,
                        Von = from ?? DateTime.Today.AddDays(-10),
                        Bis = to ?? DateTime.Today.AddDays(10),
                        Offset = (long)(page.GetValueOrDefault() * limit.GetValueOrDefault(1000)),
                        Limit = (long)limit.GetValueOrDefault(1000),
                    });

                    // Each row becomes one Event with a single Bericht form. Categories are always
                    // empty and both importance flags are false, because the query reads none of
                    // them.
                    IEnumerable<Event> convertedEvents = events.Select(e => new Event
                    {
                        Id = e.Id,
                        CreatedAt = e.CreatedAt,
                        CreatedBy = e.CreatedBy,
                        ResidentId = e.ResidentId,
                        Forms = new List<EventFormsInner>()
                        {
                            new EventFormsInner()
                            {
                                Type = EventFormsInner.TypeEnum.Bericht,
                                Text = e.Text,
                                CategoryIds = new List<string>(),
                                ImportantForEmergency = false,
                                ImportantForShiftTransition = false
                            }
                        }
                    });

                    return Ok(convertedEvents);
                }
                catch (Exception ex)
                {
                    // The method name serves as the log message, so the log shows which of the two
                    // queries failed.
                    logger.LogError(ex, nameof(GetBerichte));
                    // The exception is only logged; the 400 body says no more than that the
                    // request failed, and the caller in V1EventsGet passes it on as it is.
                    return BadRequest("request failed, see the service log!");
                }
            }
        }

        /// <summary>
        /// isFluid selects which share of the DFN rows is kept. With false, only entries whose
        /// keyword does not start with "flüssig" remain; with true, only those that do.
        /// </summary>
        private async Task<IActionResult> GetDfns(List<string> residentIds, List<string> forms, DateTime? from, DateTime? to, decimal? limit, decimal? page, bool isFluid)
        {
            using (IDbConnection cn = await dbConnectionProvider.CreateConnection())
            {
                if (cn == null)
                    return BadRequest("No connectionstring provided!");

                // The query reads rows that have bit 0 of Status set and bit 1 clear, and it needs
                // a non-empty Beschreibung and Bemerkung. It filters on Datum but reports
                // ErledigtAm as the creation time when that is set. Wert1 to Wert3 come from
                // Bemerkung through dbo.fntdChar2Dec at positions 1 to 3.
                try
                {
                    // tblDFN
                    string sql =
@"SELECT DFNID AS Id, SeniorID AS ResidentId, PflegerID as CreatedBy,
		coalesce(ErledigtAm, Datum) AS CreatedAt2, Beschreibung AS Stichwort, Bemerkung AS [Text], 
		dbo.fntdChar2Dec([Bemerkung],1) AS Wert1, 
		dbo.fntdChar2Dec([Bemerkung],2) AS Wert2, dbo.fntdChar2Dec([Bemerkung],3) AS Wert3
	FROM tblDFN
    WHERE SeniorID IN @SeniorIds AND Status & 1 = 1 AND Status & 2 <> 2 AND (Datum BETWEEN @Von AND @Bis)
		AND LEN(coalesce(Beschreibung,'')) > 0 AND LEN(coalesce(Bemerkung,'')) > 0
    ORDER BY DFNID desc
    OFFSET @Offset ROWS FETCH NEXT @Limit ROWS ONLY";

                    // Paging uses the same arithmetic as the report query. It is applied in SQL
                    // before the fluid split below, so after filtering a page can hold fewer than
                    // limit entries, or none.
                    var events = await cn.QueryAsync<EventDapper>(sql, new
                    {
                        SeniorIds = residentIds,
                        Von = from ?? DateTime.Today.AddDays(-10),
                        Bis = to ?? DateTime.Today.AddDays(10),
                        Offset = (long)(page.GetValueOrDefault() * limit.GetValueOrDefault(1000)),
                        Limit = (long)limit.GetValueOrDefault(1000)
                    });

                    // The SQL guarantees a non-empty Beschreibung, so Stichwort is never null
                    // here. The prefix test ignores case under the current culture.
                    var filteredEvents = events.Where(x => !x.Stichwort.StartsWith("flüssig", StringComparison.CurrentCultureIgnoreCase));
                    if (isFluid)
                    {
                        // Built from events again, not chained onto the filter above, because
                        // chaining the opposite test would leave nothing.
                        filteredEvents = events.Where(x => x.Stichwort.StartsWith("flüssig", StringComparison.CurrentCultureIgnoreCase));
                    }

                    var convertedEvents = filteredEvents.Select(e =>
                    {
                        // FormsHelper decides the form from the row. When it returns null, the
                        // Event gets an empty form list and the Where below drops it.
                        EventFormsInner? inner = FormsHelper.GetFormFromDfnEvent(e);

                        return new Event
                        {
                            Id = e.Id,
                            CreatedAt = e.CreatedAt,
                            CreatedBy = e.CreatedBy,
                            ResidentId = e.ResidentId,
                            Forms = inner == null ? new List<EventFormsInner>() : new List<EventFormsInner>()
                        {
                            inner
                        }
                        };
                    }).Where(x => x.Forms.Count > 0);

                    return Ok(convertedEvents);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, nameof(GetDfns));
                    return BadRequest("request failed, see the service log!");
                }
            }
        }
	}

    
}

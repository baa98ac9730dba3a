/*
 * Reads and writes care measures, which are tblDFN rows, and care reports, which are tblBericht
 * rows, through Dapper SQL. V1EventsPost routes each event by type to InsertForms, InsertDone or
 * InsertPostponed. The last two can go on to InsertForms and InsertMeasureCareReport, passing the
 * same SubmitEvent along. V1MeasuresGet returns one page of measures whose status is read from bit
 * flags, and fills in their forms and missing descriptions. Every path answers 400 when no
 * connection is available or a caught database call throws, logging the exception.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Text;
using System.Text.Json;
using Ixletor.Brabevio.Gen.Controllers;
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;
using Ixletor.Brabevio.Services;
using static Ixletor.Brabevio.Models.TvEntities;

namespace Ixletor.Brabevio.Controllers
{
    /// <summary>
    /// Each helper opens and disposes its own connection and runs no shared transaction, so when a
    /// later step of an event fails, rows written by earlier steps stay written.
    /// </summary>
    public class WorkflowsApiController : Gen.Controllers.WorkflowsApiController
    {
        private DbConnectionProvider dbConnectionProvider;
        private ILogger<WorkflowsApiController> logger;


        public WorkflowsApiController(DbConnectionProvider dbConnectionProvider, ILogger<WorkflowsApiController> logger)
        {
            this.dbConnectionProvider = dbConnectionProvider;
            this.logger = logger;
        }


        /// <summary>
        /// create a new submitevent
        /// </summary>
        /// <param name="submitEvent"></param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">a server error occured</response>
        [Authorize("brabevio_write")]
        public override async Task<IActionResult> V1EventsPost([FromBody] SubmitEvent submitEvent)
        {
            logger.LogDebug("V1EventsPost: {residentId}", submitEvent.ResidentId);
            // TASKDONE, MEASURECOMPLETED and NONCOMPLIANCE share InsertDone, which tells
            // NONCOMPLIANCE apart by itself; any other type gets a 400 naming the type.
            switch (submitEvent.Type)
            {
                case SubmitEvent.TypeEnum.INFORMATION:
                    return await InsertForms(submitEvent);
                case SubmitEvent.TypeEnum.TASKDONE:
                case SubmitEvent.TypeEnum.MEASURECOMPLETED:
                case SubmitEvent.TypeEnum.NONCOMPLIANCE:
                    return await InsertDone(submitEvent);
                case SubmitEvent.TypeEnum.TASKPOSTPONED:
                    return await InsertPostponed(submitEvent);
                default:
                    return BadRequest($"not implemented: {submitEvent.Type}");
            }
        }


        /// <summary>
        /// get list of measures
        /// </summary>
        /// <param name="residentIds"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="forms"></param>
        /// <param name="status"></param>
        /// <param name="limit"></param>
        /// <param name="page"></param>
        /// <response code="200">Ok</response>
        /// <response code="400">Bad Request</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="403">Forbidden</response>
        /// <response code="500">a server error occured</response>
        public override async Task<IActionResult> V1MeasuresGet([FromQuery(Name = "residentIds")] List<string> residentIds, [FromQuery(Name = "from")] DateTime? from, [FromQuery(Name = "to")] DateTime? to, [FromQuery(Name = "forms")] List<string> forms, [FromQuery(Name = "status")] List<string> status, [FromQuery(Name = "limit")] decimal? limit, [FromQuery(Name = "page")] decimal? page)
        {
            // The using declaration disposes the connection on every return, including the one
            // from the catch block.
            using var cn = await dbConnectionProvider.CreateConnection();
            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }

            try
            {
                var sql = $@"SELECT d.DFNID AS Id, d.SeniorID AS ResidentId, coalesce(d.ErledigtAm, d.Datum) AS DueAt2, 0 AS HasTime,
    CASE WHEN (d.[Status] & 64 = 64 OR d.[Status] & 128 = 128) THEN '{Measure.StatusEnum.NONCOMPLIANCE}' 
		    WHEN d.[Status] & 32512 <> 0 THEN '{Measure.StatusEnum.CHECKREQUIRED}' 
		    WHEN d.[Status] & 2 <> 2 THEN '{Measure.StatusEnum.DONE}' ELSE '{Measure.StatusEnum.TODO}' END AS [Status], 
	d.Beschreibung AS Title, coalesce(d.Bemerkung,'') AS [Description], dbo.fntdChar2Dec(d.[Bemerkung],1) AS Wert1, 
    dbo.fntdChar2Dec(d.[Bemerkung],2) AS Wert2, dbo.fntdChar2Dec(d.[Bemerkung],3) AS Wert3, ma.MaßnahmeID,
    0 AS isMedicationMeasure, 0 AS isTreatmentCareMeasure, 0 AS isRoutineMeasure
FROM tblDFN d left join tblMaßnahmeAuftrag ma on d.MaßnAuftragID = ma.MaßnAuftragID
WHERE d.SeniorID IN @SeniorIds AND d.[Status] & 1 = 1 AND (d.Datum BETWEEN @Von AND @Bis)
ORDER BY d.Datum desc, d.DFNID desc
OFFSET { (page ?? 0) * (limit ?? 1000)} ROWS FETCH NEXT { limit ?? 1000} ROWS ONLY";

                // Dapper expands the residentIds list into the IN clause. With no dates given, the
                // window runs from seven days before today to seven days after, both ends included
                // by BETWEEN.
                var result = await cn.QueryAsync<MeasureDapper>(sql, new
                {
                    SeniorIds = residentIds,
                    Von = from ?? DateTime.Today.AddDays(-7),
                    Bis = to ?? DateTime.Today.AddDays(7),
                });

                //load forms and join
                FormsHelper.SetMeasureForms(result.Where(x => x.Status == Measure.StatusEnum.TODO));


                // DFNs with MaßnahmeID: load Description (Beschreibung from tblMaßnahme) that is needed in BRABEVIO because there is no ID deplyed
                // only if description is not loaded already (tblDFN.Beschreibung)

                var maßnahmeIdsQuery = result.Where(x => x.Status == Measure.StatusEnum.TODO && x.MaßnahmeID != null && string.IsNullOrEmpty(x.Description));
                // maßnahmeIdsQuery stays a deferred filter over the fetched rows; Distinct makes
                // each MaßnahmeID appear once in the lookup.
                var maßnahmeIds = maßnahmeIdsQuery.Select(x => x.MaßnahmeID).Distinct().ToArray();
                if (maßnahmeIds.Length > 0)
                {
                    //load description, remove html, \n\n => \n
                    var resultMaßnahmen = await cn.QueryAsync("select MaßnahmeID, Beschreibung from tblMaßnahme where MaßnahmeID IN @ids", new { ids = maßnahmeIds });
                    var converter = new UnDotNet.HtmlToText.HtmlToTextConverter();
                    var options = new UnDotNet.HtmlToText.HtmlToTextOptions { };
                    // Each HTML description becomes plain text with default options, then one pass
                    // collapses doubled newlines, so "\n\n\n" becomes "\n\n". A MaßnahmeID
                    // returned twice would make ToDictionary throw, which ends in the 400 below.
                    var dict = resultMaßnahmen.Select(x => ((long)x.MaßnahmeID, (string)x.Beschreibung)).ToDictionary(x => x.Item1, x => converter.Convert(x.Item2, options).Replace("\n\n", "\n"));

                    // This enumerates the deferred query again, and the rows still have empty
                    // descriptions at this point. IDs with no row in tblMaßnahme keep their empty
                    // description.
                    foreach (var item in maßnahmeIdsQuery)
                    {
                        if (item.MaßnahmeID != null)
                        {
                            if (dict.TryGetValue((long)item.MaßnahmeID, out var description))
                            {
                                item.Description = description ?? string.Empty;
                            }
                        }
                    }
                }

                return Ok(result);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "V1MeasuresGet");
                // Any failure, including one from a database query or from the HTML conversion, is
                // answered with 400 and not 500.
                return BadRequest("request failed, see the service log!");
            }
        }


        /// <summary>
        /// By default this inserts a tblBericht row that copies SeniorID, ATL, ErledigtAm and
        /// Beschreibung from the measure's tblDFN row. If no row has that DFNID, nothing is
        /// inserted and no error is raised.
        /// </summary>
        private async Task<IActionResult> InsertMeasureCareReport(SubmitEvent submitEvent, bool forceCareReport = false)
        {
            using var cn = await dbConnectionProvider.CreateConnection();
            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }

            var sql = @"INSERT INTO tblBericht (SeniorID, ATL, Datum, Stichwort, Bericht, [Status], DFNID)
SELECT SeniorID, ATL, ErledigtAm, Beschreibung, @Bericht, 1, @DfnId FROM tblDFN WHERE DFNID = @DfnId;";

            // Unless forced, a text of up to 29 characters replaces Bemerkung on the measure
            // itself, and no report is written. For example, "ok" goes to Bemerkung, while a
            // 40-character text becomes a report.
            if (!forceCareReport && submitEvent.CareReport.Text.Length < 30)
            {
                // write to own field
                sql = @"UPDATE tblDFN SET Bemerkung = @Bericht WHERE DFNID = @DfnId AND Status & 1 = 1;";
            }

            try
            {
                await cn.ExecuteAsync(sql, new { DfnId = submitEvent.MeasureId, Bericht = submitEvent.CareReport.Text });
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "V1EventsPostMeasureInsertBericht");
                return BadRequest("request failed, see the service log!");
            }

            return Ok();
        }


        /// <summary>
        /// Both statements go in one batch on one connection, so SCOPE_IDENTITY links the report to
        /// the tblDFN row just inserted; the report's ATL is 0.
        /// </summary>
        private const string SqlInsertDfnInsertBericht =
@"INSERT tblDFN (SeniorID, Datum, Beschreibung, Bemerkung, Status) VALUES (@SeniorId, @Datum, @Stichwort, @Bemerkung, 1);
INSERT tblBericht (SeniorID, ATL, Datum, Stichwort, Bericht, Status, DFNID) 
VALUES (@SeniorId,0,@Datum,@Stichwort,@Bericht,1,(SELECT coalesce(SCOPE_IDENTITY(), @@Identity) AS DFNID));";

        /// <summary>
        /// The UPDATE only touches rows with bit 1 set, but the report is inserted whenever the
        /// DFNID exists.
        /// </summary>
        private const string SqlUpdateDfnInsertBericht =
@"UPDATE tblDFN SET Bemerkung = @Bemerkung WHERE DFNID = @DfnId AND Status & 1 = 1;
INSERT INTO tblBericht (SeniorID, ATL, Datum, Stichwort, Bericht, [Status], DFNID)
SELECT SeniorID, ATL, ErledigtAm, Beschreibung, @Bericht, 1, @DfnId FROM tblDFN WHERE DFNID = @DfnId;";


        /// <summary>
        /// For each form, GetDfnBerichtFromForm supplies Stichwort, Bemerkung and Bericht, which
        /// are written to the measure and, when present, to a report. The first failure returns 400
        /// and skips the remaining forms, while earlier forms stay written.
        /// </summary>
        private async Task<IActionResult> InsertForms(SubmitEvent submitEvent)
        {
            foreach (var formAny in submitEvent.Forms)
            {
                var value = FormsHelper.GetDfnBerichtFromForm(formAny);

                // The using declaration sits in the loop body, so each form gets its own
                // connection, disposed at the end of that iteration.
                using var cn = await dbConnectionProvider.CreateConnection();
                if (cn == null)
                {
                    return BadRequest("No connectionstring provided!");
                }

                // A null value counts as empty. No MeasureId inserts a new measure, and a given
                // MeasureId updates that measure's Bemerkung; a non-empty Bericht adds a report in
                // either case. For example, MeasureId "" with Bericht "x" picks
                // SqlInsertDfnInsertBericht.
                var sql = (submitEvent.MeasureId ?? string.Empty, value.Bericht ?? string.Empty) switch
                {
                    ("", "") => @"INSERT tblDFN (SeniorID, Datum, Beschreibung, Bemerkung, Status) VALUES (@SeniorId, @Datum, @Stichwort, @Bemerkung, 1);",
                    ("", _) => SqlInsertDfnInsertBericht,
                    (_, "") => @"UPDATE tblDFN SET Bemerkung = @Bemerkung WHERE DFNID = @DfnId AND Status & 1 = 1;",
                    (_, _) => SqlUpdateDfnInsertBericht,
                };

                try
                {
                    // All six values are passed for every variant, and each statement uses only
                    // the names it contains.
                    await cn.ExecuteAsync(sql, new
                    {
                        DfnId = submitEvent.MeasureId,
                        SeniorId = submitEvent.ResidentId,
                        Datum = submitEvent.CreatedAt,
                        Stichwort = value.Stichwort,
                        Bemerkung = value.Bemerkung,
                        Bericht = value.Bericht,
                    });
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "InsertForms");
                    return BadRequest("request failed, see the service log!");
                }
            }

            return Ok();
        }

        private async Task<IActionResult> InsertDone(SubmitEvent submitEvent)
        {
            using var cn = await dbConnectionProvider.CreateConnection();
            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }

            // Clearing bit 2 turns, for example, Status 3 into 1, which V1MeasuresGet reads as
            // DONE. Rows without bit 1 are left alone.
            var sql = @"UPDATE tblDFN SET [Status] = [Status] & ~2, ErledigtAm = @ErledigtAm WHERE DFNID = @DfnId AND Status & 1 = 1 --nicht gelöscht;";

            if (submitEvent.Type == SubmitEvent.TypeEnum.NONCOMPLIANCE)
            {
                // NONCOMPLIANCE overwrites the whole Status with 16385 instead of clearing a
                // single bit.
                sql = @"UPDATE tblDFN SET [Status] = 16385, ErledigtAm = @ErledigtAm WHERE DFNID = @DfnId AND Status & 1 = 1;";
            }

            try
            {
                await cn.ExecuteAsync(sql, new
                {
                    DfnId = submitEvent.MeasureId,
                    ErledigtAm = submitEvent.CreatedAt,
                });
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "V1EventsPostMeasureDone");
                return BadRequest("request failed, see the service log!");
            }

            // Forms run after the update so tblBericht rows copying ErledigtAm get the completion
            // date; when they fail, their result is returned and no care report is written.
            if (submitEvent.Forms != null && submitEvent.Forms.Count > 0)
            {
                //ErledigtAm has to be there so separate inserts needed
                var formsResult = await InsertForms(submitEvent);
                // InsertForms signals success with Ok(), an OkResult, so any other result came
                // from a failure and is passed back as it is.
                if (formsResult is not OkResult)
                    return formsResult;
            }

            if (submitEvent.CareReport != null)
            {
                // When forms were sent, InsertForms may already have written Bemerkung on this
                // measure; forcing the report keeps a short care text from overwriting that.
                var forceCareReport = submitEvent.Forms != null && submitEvent.Forms.Count > 0;
                return await InsertMeasureCareReport(submitEvent, forceCareReport);
            }

            return Ok();
        }


        private async Task<IActionResult> InsertPostponed(SubmitEvent submitEvent)
        {
            using var cn = await dbConnectionProvider.CreateConnection();
            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }


            // A null PostponedTo leaves the date part of this text empty.
            string bemerkung = $"auf {submitEvent.PostponedTo:dd.MM.yyyy} versch.";

            // A copy is created for the new date from the measure's own status, with bits in 24448
            // cleared and bits 1, 2 and 64 set; the copy has no PflegerID. The old row is closed
            // after that with Status 129 (bits 1 and 128, read as NONCOMPLIANCE).
            var sql = @"--neuen DFN anlegen analog td45-Code mit Status & (~ tdcDFNND) | ((tdcDFNDoku Or tdcDFNAktiv Or tdcDFNVerschobenNach))
INSERT INTO tblDFN (SeniorID, MaßnAuftragID, PflegerID, ATL, Datum, benZeit, Beschreibung, Status, KISCode) 
SELECT SeniorID, MaßnAuftragID, NULL, ATL, @VerschobenNach, benZeit, Beschreibung, 
    Status & (~24448) | (67), KISCode FROM tblDFN where DFNID = @DfnId;
UPDATE tblDFN SET [Status] = 129, Bemerkung = @Bemerkung, ErledigtAm = @ErledigtAm WHERE DFNID = @DfnId AND Status & 1 = 1;";

            try
            {
                // Both statements run as one batch. The INSERT must come first because it copies
                // Status from the old row, and after the UPDATE it would copy 129 instead.
                await cn.ExecuteAsync(sql, new
                {
                    DfnId = submitEvent.MeasureId,
                    Bemerkung = bemerkung,
                    ErledigtAm = submitEvent.CreatedAt,
                    VerschobenNach = submitEvent.PostponedTo,
                });
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "V1EventsPostMeasurePostponed");
                return BadRequest("request failed, see the service log!");
            }

            if (submitEvent.CareReport != null)
            {
                // The report is forced because the short-text path would replace the postponement
                // note in Bemerkung. Its tblBericht row copies ErledigtAm, which the UPDATE just
                // set to CreatedAt.
                return await InsertMeasureCareReport(submitEvent, true);
            }

            return Ok();
        }
    }
}

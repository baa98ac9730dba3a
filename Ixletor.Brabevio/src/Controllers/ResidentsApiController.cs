using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;
using Ixletor.Brabevio.Services;

namespace Ixletor.Brabevio.Controllers
{
    public class ResidentsApiController : Ixletor.Brabevio.Gen.Controllers.ResidentsApiController
    {
        DbConnectionProvider dbConnectionProvider;
        ILogger<ResidentsApiController> logger;

        public ResidentsApiController(DbConnectionProvider dbConnectionProvider, ILogger<ResidentsApiController> logger)
        {
            this.dbConnectionProvider = dbConnectionProvider;
            this.logger = logger;
        }

        /// <summary>
        /// Lists the residents of a specified area.
        /// </summary>
        /// <remarks>Returns an empty list, if the area id is not defined. Please ensure, that the caller is allowed the access the data of the requested area.</remarks>
        /// <param name="areaId">The area id.</param>
        /// <param name="residentIds">The ids of the residents to get data about.</param>
        /// <param name="page">Pagination - Requests a specific page of data</param>
        /// <param name="limit">Pagination - Limits the amount of data returned.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">The requested area was not found.</response>
        public override async Task<IActionResult> V1ResidentsGet([FromQuery(Name = "areaId")] string areaId, [FromQuery(Name = "residentIds")] List<string> residentIds, [FromQuery(Name = "limit")] decimal? limit, [FromQuery(Name = "page")] decimal? page)
        { 
            using var cn = await dbConnectionProvider.CreateConnection();

            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }

            string query =
                @"SELECT s.SeniorID as Id, s.Nachname as LastName, 
                s.Vorname as FirstName, sb.Station as Area, MIN(sb.Zimmer) as Room, 
                coalesce(s1.Geburtsdatum,'19000101') as Birthdate2,
                1 as IsPresent,
                --Gender = 4 wäre null ... das funktioniert aber leider nicht (Klient wird im App nicht angezeigt)
                CASE lower(coalesce(Geschlecht,'')) WHEN 'w' THEN 2 WHEN 'm' THEN 1 ELSE 3 END as Gender, 
                '' as Salutation
            FROM tblSenior s 
            INNER JOIN fnTdSeniorBelegung(GetDate()) sb on s.SeniorID = sb.SeniorID
            LEFT JOIN tblSenior1 s1 on s.SeniorId = s1.SeniorId
            WHERE sb.Station = @Station AND (@ResidentCount = 0 OR s.SeniorID IN @SeniorIds)
            GROUP BY s.SeniorID, s.Nachname, s.Vorname, sb.Station, s1.Geburtsdatum, s1.Geschlecht
            ORDER BY s.SeniorID
            OFFSET @Offset ROWS FETCH NEXT @Limit ROWS ONLY";

            var residents = await cn.QueryAsync<ResidentDapper>(query, new { Station = areaId, ResidentCount = residentIds.Count, SeniorIds = residentIds, Offset = (long)(page.GetValueOrDefault() * limit.GetValueOrDefault(1000)), Limit = (long)limit.GetValueOrDefault(1000) });

            return Ok(residents);
        }

        /// <summary>
        /// Gets data about a specific resident.
        /// </summary>
        /// <remarks>
        /// Get data about a specific resident. 
        /// </remarks>
        /// <param name="residentId">The id of the resident to get data about.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">The specified resident was not found.</response>
        [Obsolete]
        public override Task<IActionResult> V1ResidentsResidentIdGet([FromRoute(Name = "residentId"), Required] string residentId)
        {
            //Es ist hier nur wichtig, dass die Controller-Methode existiert, sonst geht kein Datenimport
            //Es ist aber besser z. B. die Schnittstelle Senioren/Klienten abzuholen, die meist weniger Daten beinhaltet
            return Task.FromResult<IActionResult>(Ok());
        }

        /// <summary>
        /// Gets the image of a specific resident. Please ensure that the caller is allowed the access the data of this resident.
        /// </summary>
        /// <param name="residentId">The id of the resident to get data about.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">There is no image available for the person identified by `residentId`.</response>
        public override Task<IActionResult> V1ResidentsResidentIdImageGet([FromRoute(Name = "residentId"), Required] string residentId)
        {
            //Das soll laut KIDICAP-Doku genauso sein
            return Task.FromResult<IActionResult>(NotFound());
        }

        /// <summary>
        /// Stores the image of a specific resident. Please ensure that the caller is allowed the access the data of this resident.
        /// </summary>
        /// <param name="residentId">The id of the resident to get data about.</param>
        /// <param name="body"></param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        [Authorize("brabevio_write")]
        public override Task<IActionResult> V1ResidentsResidentIdImagePut([FromRoute(Name = "residentId"), Required] string residentId, [FromBody] string body)
        {
            return Task.FromResult<IActionResult>(Ok());
        }

        /// <summary>
        /// Lists the medications of a specific resident. Medications that end after a specified duration or start later than a specified duration cannot be included.   If only `from` is defined, the database is queried for medications with `end > &#x27;FROM&#x27;`. If only `to` is defined, the database is queried for medications with `start &lt; &#x27;TO&#x27;`. If `from` and `to` are define, the database is queried for medications  with `end &gt; &#x27;FROM&#x27; AND start &lt; &#x27;TO&#x27;`. 
        /// </summary>
        /// <param name="residentId">the id of the resident.</param>
        /// <param name="from">The start point of the time period.</param>
        /// <param name="to">The end point of the time period.</param>
        /// <param name="page">Pagination - Requests a specific page of data</param>
        /// <param name="limit">Pagination - Limits the amount of data returned.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">The requested resource was not found.</response>
        public override async Task<IActionResult> V1ResidentsResidentIdMedicationsGet([FromRoute(Name = "residentId"), Required] string residentId, [FromQuery(Name = "from")] DateTime? from, [FromQuery(Name = "to")] DateTime? to, [FromQuery(Name = "limit")] decimal? limit, [FromQuery(Name = "page")] decimal? page)
        {
            using var cn = await dbConnectionProvider.CreateConnection();

            if (cn == null)
            {
                return BadRequest("No connectionstring provided!");
            }

            string query = @"SELECT SeniorMedikamentID AS Id, SeniorID AS ResidentId, 
                        CASE WHEN BedarfMedi = 0 THEN 'D ' ELSE 'E ' END +
                            coalesce(Medikament,'-') + ' [' + coalesce(Einheit,'') + ' ' + coalesce(Verabreichungsart,'') + ']' AS [Name], 
                        '' AS Unit, --Leer, weil sie aktuell in der Ausgabeliste am App nicht zu sehen ist
						'Mo: ' + coalesce(Mo,'') + ' Mi: ' + coalesce(Mi,'') + ' Ab: ' 
							+ coalesce(Ab,'') + ' Na: ' + coalesce(Na,'') + ' ' 
							+ coalesce(Intervall,'') 
							+ CASE WHEN LEN(coalesce(Indikation,'')) > 0 THEN ' [' + Indikation + ']' ELSE '' END AS Comment,
	                    Beginn AS Start2, Ende AS End2
                    FROM tblSeniorMedikament2
                    WHERE SeniorID = @SeniorId AND NOT (Beginn > @Bis OR Ende < @Von)
                    ORDER BY SeniorID, Medikament
                    OFFSET @Offset ROWS FETCH NEXT @Limit ROWS ONLY";

            try
            {
                var medications = await cn.QueryAsync<MedicationDapper>(query, new { SeniorId = residentId, Von = from ?? DateTime.Today.AddDays(-1), Bis = to ?? DateTime.Today.AddDays(1), Offset = (long)(page.GetValueOrDefault() * limit.GetValueOrDefault(1000)), Limit = (long)limit.GetValueOrDefault(1000) });

                return Ok(medications);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "V1ResidentsResidentIdMedicationsGet");
                return BadRequest("request failed, see the service log!");
            }
        }

        /// <summary>
        /// Gets data about a specific resident.
        /// </summary>
        /// <remarks>
        /// Get data about a specific resident. 
        /// </remarks>
        /// <param name="residentId">The id of the resident to get data about.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">The specified resident was not found.</response>
        public override Task<IActionResult> V1ResidentsResidentIdSisGet([FromRoute(Name = "residentId"), Required] string residentId)
        {
            List<SIS> sis = new List<SIS>();
            return Task.FromResult<IActionResult>(Ok(sis));
        }

        /// <summary>
        /// Stores the SIS of a specific resident. Please ensure that the caller is allowed the access the data of this resident.
        /// </summary>
        /// <param name="residentId">The id of the resident to get data about.</param>
        /// <param name="SIS"></param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        [Authorize("brabevio_write")]
        public override Task<IActionResult> V1ResidentsResidentIdSisPut([FromRoute(Name = "residentId"), Required] string residentId, [FromBody] SIS SIS)
        {
            return Task.FromResult<IActionResult>(Ok());
        }

        /// <summary>
        /// Lists the wounds of a specific resident.
        /// </summary>
        /// <remarks>Wounds that end after a specified duration or start later than a specified duration cannot be included.   If only &#x27;from&#x27; is defined, the database is queried for wounds with &#x60;end &gt; &#x27;FROM&#x27;&#x60;. If only &#x27;to&#x27; is defined, the database is queried for wounds with &#x60;start &lt; &#x27;TO&#x27;&#x60;. If &#x27;from&#x27; and &#x27;to&#x27; are defined, the database is queried for wounds with &#x60;end &gt; &#x27;FROM&#x27; AND start &lt; &#x27;TO&#x27;&#x60;</remarks>
        /// <param name="residentId">the id of the resident.</param>
        /// <param name="from">The start point of the time period.</param>
        /// <param name="to">The end point of the time period.</param>
        /// <param name="page">Pagination - Requests a specific page of data</param>
        /// <param name="limit">Pagination - Limits the amount of data returned.</param>
        /// <response code="200">OK</response>
        /// <response code="401">The request was not accepted, since it is not authorized.</response>
        /// <response code="403">The request is not authorized.</response>
        /// <response code="404">The requested resource was not found.</response>
        public override Task<IActionResult> V1ResidentsResidentIdWoundsGet([FromRoute(Name = "residentId"), Required] string residentId, [FromQuery(Name = "from")] DateTime? from, [FromQuery(Name = "to")] DateTime? to, [FromQuery(Name = "limit")] decimal? limit, [FromQuery(Name = "page")] decimal? page)
        {
            //Es wurde noch keine Wundenverwaltung gefunden => als Dummy leere Liste zurückgeben
            List<Wound> wounds = new List<Wound>();
            return Task.FromResult<IActionResult>(Ok(wounds));
        }
    }
}

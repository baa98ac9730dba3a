/*
 * Serves the facility endpoints: active users and areas are read from the database with Dapper,
 * and the client configuration is built in code. Both query actions open and dispose their own
 * connection from the injected provider and answer 400 when it yields none. The configuration
 * action touches no database.
 */
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using static Ixletor.Brabevio.Gen.Controllers.FacilityApiController;
using System.Data;
using Dapper;
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;
using System.Xml.Serialization;
using Ixletor.Brabevio.Services;
using Microsoft.Extensions.Logging;

namespace Ixletor.Brabevio.Controllers
{
    public class FacilityApiController : Gen.Controllers.FacilityApiController
    {
        private DbConnectionProvider dbConnectionProvider;
        public FacilityApiController(DbConnectionProvider dbConnectionProvider)
        {
            this.dbConnectionProvider = dbConnectionProvider;
        }

        /// <summary>
        /// gets active users
        /// </summary>
        public async override Task<IActionResult> V1UsersGet()
        {
            using (IDbConnection cn = await dbConnectionProvider.CreateConnection())
            {
                if (cn == null)
                    return BadRequest("No connectionstring provided!");

                // A user counts as active when bit 0 of Status is set and Benutzername is
                // non-empty; coalesce turns the null length of a null name into 0. DisplayName and
                // Roles come back as empty strings for every row. Unlike the event queries, a
                // failing query is not caught here, so its exception leaves the action.
                IEnumerable<User> users = await cn.QueryAsync<User>(@"SELECT [PflegerID] as Id
      ,[Vorname] as FirstName
      ,[Nachname] as LastName, '' as DisplayName, '' as Roles
FROM  [tblPfleger] where [Status] & 1 = 1 and coalesce(len(Benutzername),0) > 0 ");

                return Ok(users);
            }
        }

        /// <summary>
        /// gets areas
        /// </summary>
        public async override Task<IActionResult> V1AreasGet()
        {
            using (IDbConnection cn = await dbConnectionProvider.CreateConnection())
            {
                if (cn == null)
                    return BadRequest("No connectionstring provided!");

                // Station serves as both Id and Name, so areas are identified by their name and
                // sorted by it.
                IEnumerable<Area> areas = await cn.QueryAsync<Area>(@"SELECT Station as Id, Station as Name 
FROM tblStation 
order by Station");

                return Ok(areas);
            }
        }

        /// <summary>
        /// get config
        /// </summary>
        public override Task<IActionResult> V1ConfigGet()
        {
            // Every value is fixed in code, so each request receives the same configuration.
            var mc = new ModelConfiguration()
            {
                Resident = new ConfigurationResident()
                {
                    IsImageEnabled = false,
                },
                CareReport = new ConfigurationCareReport()
                {
                    IsCategoryRequired = false,
                    IsCategoryMultiSelect = false,
                    Categories = new List<ConfigurationCareReportCategoriesInner>()
                    {
                        new ConfigurationCareReportCategoriesInner
                        {
                            // A constant id, so the same category id is returned on every request.
                            Id = "c9efc4db-10da-438b-863a-cb56630f8118",
                            Name = "Beschwerde",
                        },
                    }
                },
                Measure = new ConfigurationMeasure
                {
                    IsEnabled = true,
                    TimeFrames = new List<ConfigurationMeasureTimeFramesInner>()
                    {
                        new ConfigurationMeasureTimeFramesInner
                        {
                            // The time frames are listed in order of start time. Morgen,
                            // Nachmittag and Nacht vor 00:00 start at the same times as
                            // EarlyShiftStart, LateShiftStart and NightShiftStart below.
                            Id = "0",
                            Name = "Nacht ab 00:00",
                            Start = "00:00:00"
                        },
                        new ConfigurationMeasureTimeFramesInner
                        {
                            Id = "1",
                            Name = "Morgen",
                            Start = "06:00:00"
                        },
                        new ConfigurationMeasureTimeFramesInner
                        {
                            Id = "2",
                            Name = "Vormittag",
                            Start = "08:00:00"
                        },
                        new ConfigurationMeasureTimeFramesInner
                        {
                            Id = "3",
                            Name = "Mittag",
                            Start = "11:00:00"
                        },
                        new ConfigurationMeasureTimeFramesInner
                        {
                            Id = "4",
                            Name = "Nachmittag",
                            Start = "13:00:00"
                        },
                        new ConfigurationMeasureTimeFramesInner
                        {
                            Id = "5",
                            Name = "Nacht vor 00:00",
                            Start = "19:30:00"
                        },
                    },
                    EarlyShiftStart = "06:00:00",
                    LateShiftStart = "13:00:00",
                    NightShiftStart = "19:30:00",
                },
                Vital = new ConfigurationVital
                {
                    IsEnabled = true,
                },
                FluidIntake = new ConfigurationFluidIntake()
                {
                    IsEnabled = true,
                    Categories = new List<ConfigurationCareReportCategoriesInner>()
                    {
                        new ConfigurationCareReportCategoriesInner
                        {
                            // This is the only fluid intake category. Fluid output gets an empty
                            // list, with categories turned off.
                            Id = "1000",
                            Name = "Flüssigkeit"
                        }
                    },
                },
                FluidOutput = new ConfigurationFluidOutput()
                {
                    IsEnabled = true,
                    Categories = new List<ConfigurationCareReportCategoriesInner>(),
                    IsCategoryEnabled = false,
                },
                Medication = new ConfigurationMedication()
                {
                    IsEnabled = true
                }
            };

            // Nothing is awaited, so the finished result is wrapped in a completed task to match
            // the base method's Task signature.
            return Task.FromResult<IActionResult>(Ok(mc));
        }
    }
}

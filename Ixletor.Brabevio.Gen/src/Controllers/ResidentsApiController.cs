using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Gen.Controllers
{
    /// <summary>
    /// The routes and verbs of this part of the api
    /// </summary>
    [ApiController]
    public abstract class ResidentsApiController : ControllerBase
    {
        /// <summary>
        /// Lists the residents of a specified area.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents")]
        public abstract Task<IActionResult> V1ResidentsGet(string areaId, List<string> residentIds, decimal? limit, decimal? page);

        /// <summary>
        /// Gets data about a specific resident.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents/{residentId}")]
        public abstract Task<IActionResult> V1ResidentsResidentIdGet(string residentId);

        /// <summary>
        /// Gets the image of a specific resident.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents/{residentId}/image")]
        public abstract Task<IActionResult> V1ResidentsResidentIdImageGet(string residentId);

        /// <summary>
        /// Stores the image of a specific resident.
        /// </summary>
        [HttpPut]
        [Route("/v1/residents/{residentId}/image")]
        public abstract Task<IActionResult> V1ResidentsResidentIdImagePut(string residentId, string body);

        /// <summary>
        /// Lists the medications of a specific resident.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents/{residentId}/medications")]
        public abstract Task<IActionResult> V1ResidentsResidentIdMedicationsGet(string residentId, DateTime? from, DateTime? to, decimal? limit, decimal? page);

        /// <summary>
        /// Gets the SIS of a specific resident.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents/{residentId}/sis")]
        public abstract Task<IActionResult> V1ResidentsResidentIdSisGet(string residentId);

        /// <summary>
        /// Stores the SIS of a specific resident.
        /// </summary>
        [HttpPut]
        [Route("/v1/residents/{residentId}/sis")]
        public abstract Task<IActionResult> V1ResidentsResidentIdSisPut(string residentId, SIS SIS);

        /// <summary>
        /// Lists the wounds of a specific resident.
        /// </summary>
        [HttpGet]
        [Route("/v1/residents/{residentId}/wounds")]
        public abstract Task<IActionResult> V1ResidentsResidentIdWoundsGet(string residentId, DateTime? from, DateTime? to, decimal? limit, decimal? page);
    }
}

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
    public abstract class WorkflowsApiController : ControllerBase
    {
        /// <summary>
        /// Creates a new event.
        /// </summary>
        [HttpPost]
        [Route("/v1/events")]
        public abstract Task<IActionResult> V1EventsPost(SubmitEvent submitEvent);

        /// <summary>
        /// Lists the measures of residents.
        /// </summary>
        [HttpGet]
        [Route("/v1/measures")]
        public abstract Task<IActionResult> V1MeasuresGet(List<string> residentIds, DateTime? from, DateTime? to, List<string> forms, List<string> status, decimal? limit, decimal? page);
    }
}

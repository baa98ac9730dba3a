using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Ixletor.Brabevio.Gen.Controllers
{
    /// <summary>
    /// The routes and verbs of this part of the api
    /// </summary>
    [ApiController]
    public abstract class EventsApiController : ControllerBase
    {
        /// <summary>
        /// Lists the events of residents.
        /// </summary>
        [HttpGet]
        [Route("/v1/events")]
        public abstract Task<IActionResult> V1EventsGet(List<string> residentIds, List<string> forms, DateTime? from, DateTime? to, decimal? limit, decimal? page);
    }
}

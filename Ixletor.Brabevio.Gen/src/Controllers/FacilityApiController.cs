using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Ixletor.Brabevio.Gen.Controllers
{
    /// <summary>
    /// The routes and verbs of this part of the api
    /// </summary>
    [ApiController]
    public abstract class FacilityApiController : ControllerBase
    {
        /// <summary>
        /// Lists the active users.
        /// </summary>
        [HttpGet]
        [Route("/v1/users")]
        public abstract Task<IActionResult> V1UsersGet();

        /// <summary>
        /// Lists the areas.
        /// </summary>
        [HttpGet]
        [Route("/v1/areas")]
        public abstract Task<IActionResult> V1AreasGet();

        /// <summary>
        /// Gets the configuration of the documentation.
        /// </summary>
        [HttpGet]
        [Route("/v1/config")]
        public abstract Task<IActionResult> V1ConfigGet();
    }
}

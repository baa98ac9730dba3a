using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Ixletor.Brabevio.Gen.Controllers
{
    /// <summary>
    /// The routes and verbs of this part of the api
    /// </summary>
    [ApiController]
    public abstract class SystemApiController : ControllerBase
    {
        /// <summary>
        /// Gets specific information about the api like the name and version number.
        /// </summary>
        [HttpGet]
        [Route("/version")]
        public abstract Task<IActionResult> VersionGet();
    }
}

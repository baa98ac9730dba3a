/*
 * Returns a fixed API name and version from an overridden version endpoint, open to
 * unauthenticated callers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Controllers
{
    [AllowAnonymous]
    public class SystemApiController : Ixletor.Brabevio.Gen.Controllers.SystemApiController
    {  
        /// <summary>
        /// Gets specific information about the api like the name and version number.
        /// </summary>
        /// <response code="200">OK</response>
        public override Task<IActionResult> VersionGet()
        {
            // Both values are constants, so every call returns the same response.
            SystemInfo info = new SystemInfo()
            {
                Name = "Ixletor.Brabevio",
                VarVersion = "0.5.1"
            };
            // A completed task wraps the synchronous result to match the base method's
            // asynchronous signature.
            return Task.FromResult<IActionResult>(Ok(info));
        }
    }
}

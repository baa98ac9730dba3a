/*
 * Carries the flag that makes BrabevioHandler also demand a subject claim.
 */
using Microsoft.AspNetCore.Authorization;

namespace Ixletor.Brabevio.Authentication
{
    public class BrabevioRequirement : IAuthorizationRequirement
    {
        public bool IsSubjectIdentifierRequired { get; set; }
    }
}

/*
 * Decides BrabevioRequirement for the request's user. An identity that is not authenticated fails
 * at once. Otherwise the user needs an aud claim starting with r_db and, when the requirement's
 * flag is set, a claim of ClaimsHelper.SubjectClaimType; each failed check records its own reason.
 */
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;

namespace Ixletor.Brabevio.Authentication
{
    public class BrabevioHandler : AuthorizationHandler<BrabevioRequirement>
    {
        private ILogger<BrabevioHandler> logger;

        public BrabevioHandler(ILogger<BrabevioHandler> logger)
        {
            this.logger = logger;
        }

        protected override Task HandleRequirementAsync(
            AuthorizationHandlerContext context,
            BrabevioRequirement requirement)
        {
            // A null Identity makes this comparison false, so that user skips this rejection and
            // is judged by the claim checks alone.
            if (context.User.Identity?.IsAuthenticated == false)
            {
                //reject
                var failureReason = "User is not authenticated!";
                context.Fail(new AuthorizationFailureReason(this, failureReason));
                return Task.CompletedTask;
            }

            if (context.User.HasClaim(c =>
            {
                return c.Type == "aud" && c.Value.StartsWith("r_db");
            }))
            {
                // Succeed does not end the method: a later Fail still makes the requirement fail,
                // because ASP.NET Core never counts a context as succeeded once Fail was called on
                // it.
                context.Succeed(requirement);
            }            
            else
            {
                //reject
                var failureReason = "audience has to be r_db_xxx";
                logger.LogDebug("{msg}: {claims}", failureReason, string.Join(",", context.User.Claims.Select(x => x.Type + ":" + x.Value)));
                context.Fail(new AuthorizationFailureReason(this, failureReason));
            }
            
            // Runs even after the audience was rejected, so one request can record two failure
            // reasons.
            if (requirement.IsSubjectIdentifierRequired)
            {
                if (!context.User.HasClaim(c =>
                {
                    return c.Type == ClaimsHelper.SubjectClaimType;
                }))
                {
                    //reject
                    var failureReason = "sub of user has to be provided";
                    logger.LogDebug("{msg}: {claims}", failureReason, string.Join(",", context.User.Claims.Select(x => x.Type + ":" + x.Value)));
                    context.Fail(new AuthorizationFailureReason(this, failureReason));
                }
            }
            return Task.CompletedTask;
        }
    }
}

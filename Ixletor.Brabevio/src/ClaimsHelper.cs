using System.Security.Claims;

namespace Ixletor.Brabevio
{
    /// <summary>
    /// Reads caregiver and tenant values from the access token claims of the signed-in user.
    /// </summary>
    public static class ClaimsHelper
    {
        public const string SubjectClaimType = "sub";
        public const string PValueClaimType = "pvalue";

        /// <summary>
        /// Extracts the UserId portion from the "sub" claim formatted as "{UserId}&{GeneratedId}&{ApiKey}".
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal to extract from.</param>
        /// <returns>UserId or 0 if the claim is missing.</returns>
        public static int GetUserId(this ClaimsPrincipal principal)
        {
            return principal.SplitSubject().Item1;
        }

        /// <summary>
        /// Extracts the value of the "pvalue" claim.
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal to extract from.</param>
        /// <returns>PValue or 0 if claim is missing or invalid.</returns>
        public static long GetPValue(this ClaimsPrincipal principal)
        {
            // Only the first "pvalue" claim counts; a non-numeric value yields 0, and no claim
            // also yields 0.
            var claimValue = principal.Claims
                .Where(x => x.Type == PValueClaimType)
                .Select(x => long.TryParse(x.Value, out var value) ? value : 0)
                .FirstOrDefault();

            return claimValue;
        }

        /// <summary>
        /// Splits a "sub" claim value into its three components: (UserId, GeneratedId, ApiKey).
        /// </summary>
        /// <param name="principal">The ClaimsPrincipal to extract from.</param>
        /// <returns>Tuple with parsed values or default tuple if claim is missing.</returns>
        public static (int UserId, string GeneratedId, string ApiKey) SplitSubject(this ClaimsPrincipal? principal)
        {
            // A null principal or claim list yields (0, null, null) rather than throwing.
            if (principal?.Claims == null)
                return default;

            return principal.Claims.SplitSubject();
        }

        /// <summary>
        /// Splits a "sub" claim value into its three components: (UserId, GeneratedId, ApiKey).
        /// </summary>
        /// <param name="claims">Claims enumerable.</param>
        /// <returns>Tuple with parsed values or default tuple if claim is missing.</returns>
        public static (int UserId, string GeneratedId, string ApiKey) SplitSubject(this IEnumerable<Claim> claims)
        {
            if (claims == null)
                return default;

            // Only the first "sub" claim is used; later ones are ignored.
            var subClaim = claims
                .Where(x => x.Type == SubjectClaimType)
                .Select(x => x.Value)
                .FirstOrDefault();

            // A missing or empty "sub" claim yields the default tuple, so GetUserId returns 0.
            if (string.IsNullOrEmpty(subClaim))
                return default;

            // Expects exactly the "{UserId}&{GeneratedId}&{ApiKey}" layout; fewer than three parts
            // throws IndexOutOfRangeException, and a non-numeric first part throws
            // FormatException.
            var parts = subClaim.Split('&');
            return (int.Parse(parts[0]), parts[1], parts[2]);
        }
    }
}

/*
 * Builds a SQL Server connection for the current HTTP request, choosing the connection string from
 * the user's "aud" claim. For an authenticated user, a state-change handler writes the user id and
 * pvalue claims into read-only session context each time the connection opens, where SQL can read
 * them with SESSION_CONTEXT. The connection is returned unopened.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Security.Claims;

namespace Ixletor.Brabevio.Services
{
    public class DbConnectionProvider
    {
        private IConfiguration configuration;
        private IHttpContextAccessor httpContextAccessor;

        public DbConnectionProvider(IConfiguration configuration, IHttpContextAccessor httpContextAccessor)
        {
            this.configuration = configuration;
            this.httpContextAccessor = httpContextAccessor;
        }

        /// <summary>
        /// Yields null when no connection string resolves, so callers must check the result.
        /// </summary>
        public Task<IDbConnection> CreateConnection()
        {
            string? connection = GetConnectionString();
            if (!string.IsNullOrEmpty(connection))
            {
                SqlConnection cn = new SqlConnection(connection);
                ClaimsPrincipal? principal = httpContextAccessor.HttpContext?.User;
                if (principal?.Identity != null && principal.Identity.IsAuthenticated)
                {
                    cn.StateChange += (_, evt) =>
                    {
                        if (evt.CurrentState == ConnectionState.Open)
                        {
                            try
                            {
                                string sql = @"EXEC sp_set_session_context @key=N'PflegerId', @value=@PflegerId, @read_only=1;
EXEC sp_set_session_context @key=N'PValue', @value=@PValue, @read_only=1;";
                                // Runs while opening; a sub claim with fewer than three &-parts or
                                // a non-numeric first part makes this throw.
                                cn.Execute(sql, new { PflegerId = principal.GetUserId(), PValue = principal.GetPValue() });
                            }
                            catch
                            {
                                // Closes the connection so it stays unusable without session
                                // context, then rethrows to the caller of Open.
                                cn.Close();
                                throw;
                            }
                        }
                    };
                }

                return Task.FromResult((IDbConnection)cn);
            }

            return Task.FromResult((IDbConnection)null!);
        }

        private string GetConnectionString()
        {
            string connection = string.Empty;

            // With no HTTP context or no "aud" claim this is empty, so no connection string is
            // found.
            string? checkName = httpContextAccessor.HttpContext?.User.Claims.Where(x => x.Type == "aud").Select(x => x.Value).FirstOrDefault() ?? string.Empty;

            if (checkName.StartsWith("r_db_"))
            {
                // Example: audience r_db_Main looks up connection string Main.
                checkName = checkName.Replace("r_db_", "");
                connection = configuration.GetConnectionString(checkName) ?? string.Empty;
            }

            return connection;
        }
    }
}

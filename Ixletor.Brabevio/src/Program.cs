/*
 * Sets up the web service: controllers with Newtonsoft JSON, a DbConnectionProvider per request,
 * JWT bearer authentication, and BrabevioHandler as a singleton authorization handler. The
 * authentication and authorization middleware run before the controllers.
 */
using Ixletor.Brabevio.Authentication;
using Ixletor.Brabevio.Services;
using Microsoft.AspNetCore.Authorization;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers().AddNewtonsoftJson();
builder.Services.AddHttpContextAccessor();
builder.Services.AddScoped<DbConnectionProvider>();
builder.Services.AddSingleton<IAuthorizationHandler, BrabevioHandler>();

// Bound from Authentication:Schemes:Bearer; claims keep their names (sub, aud, pvalue).
builder.Services.AddAuthentication().AddJwtBearer(options => options.MapInboundClaims = false);
builder.Services.AddAuthorization(options =>
{
    // Endpoints without a policy of their own must meet BrabevioRequirement. The brabevio_write
    // policy also requires a subject identifier.
    options.FallbackPolicy = new AuthorizationPolicyBuilder().AddRequirements(new BrabevioRequirement()).Build();
    options.AddPolicy("brabevio_write", policy => policy.AddRequirements(new BrabevioRequirement { IsSubjectIdentifierRequired = true }));
});

var app = builder.Build();

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();

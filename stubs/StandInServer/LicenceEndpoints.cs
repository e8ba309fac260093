// Stand-in for the licence API (license-api.example/api/...): it ALWAYS refuses. Activating, deactivating
// and generating a licence answer 403 "licence not valid"; subscription info answers 404. No licence is made.
// (The program's licence client resolves "/api/..." against the host root, so /api/... answers the same.)
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer;

public static class LicenceEndpoints
{
    public static void Map(WebApplication app)
    {
        foreach (var prefix in new[] { "/license-api.example/api", "/api" })
        {
            app.MapPost(prefix + "/ActivateMachine", () => Refuse());
            app.MapPost(prefix + "/DeactivateMachine", () => Refuse());
            app.MapGet(prefix + "/GenerateLicense", () => Refuse());
            app.MapGet(prefix + "/GetSubscriptionInfo", () => Results.Text("no subscription", statusCode: StatusCodes.Status404NotFound));
        }
    }

    private static IResult Refuse() => Results.Text("licence not valid", statusCode: StatusCodes.Status403Forbidden);
}

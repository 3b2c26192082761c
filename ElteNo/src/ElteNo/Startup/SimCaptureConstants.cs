/*
 * Holds the endpoint paths, the base URLs for device authentication, health checks, site lookup
 * and per-region default sites, and two marker words. These are static fields rather than const or
 * readonly, so code in the assembly can reassign them at runtime.
 */
namespace ElteNo.Startup;

internal static class SimCaptureConstants
{
    internal static string APIGlobal = "https://devices.debrief-cloud.example";
    /// <summary>
    /// Placeholders are filled by position; the register format takes two, so arguments a and b
    /// give /api/auth/applications/a/token/b.
    /// </summary>
    internal static string APIGetTokenFormat = "/api/auth/applications/{0}";
    internal static string APIRegisterFormat = "/api/auth/applications/{0}/token/{1}";
    internal static string APIRefreshTokenFormat = "/api/auth/applications/{0}/refreshToken";
    internal static string APIHealth = "/api/applications/health";

    internal static string SiteListURL = "https://api.debrief-cloud.example/api/applications/base-urls";

    /// <summary>
    /// Every production host except America's contains the ProductionMarker text, and both sales
    /// hosts contain the SalesMarker text.
    /// </summary>
    internal static string SiteDefaultURLProdAmerica = "https://api.debrief-cloud.example";
    internal static string SiteDefaultURLProdAustralia = "https://api-production.ap-southeast-2.debrief-cloud.example";
    internal static string SiteDefaultURLProdGermany = "https://api-production.eu-central-1.debrief-cloud.example";
    internal static string SiteDefaultURLProdCanada = "https://api-production.ca-central-1.debrief-cloud.example";
    internal static string SiteDefaultURLProdKorea = "https://api-production.ap-northeast-2.debrief-cloud.example";
    internal static string SiteDefaultURLStaging = "https://api-staging.us-west-2.debrief-cloud-dev.example";
    internal static string SiteDefaultURLDevelopment = "https://api.dev.debrief-cloud-dev.example";

    internal static string SiteDefaultURLSalesEast = "https://api-sales.us-east-2.debrief-cloud-dev.example";
    internal static string SiteDefaultURLSalesWest = "https://api-sales.us-west-1.debrief-cloud-dev.example";

    internal static string ProductionMarker = "production";
    internal static string SalesMarker = "sales";
}

/*
 * Reads a Google account's calendar list and events from the Calendar v3 REST endpoint, and
 * presents itself to the app as a Google cloud account with a localized display name. Each fetch
 * builds a fresh SimpleApiClient whose handler gets the token through GetToken from the settable
 * AccessToken. Event queries check the caching service first, call the API only on a miss, and
 * store any non-null result. All fetches swallow exceptions and return empty lists. Login is
 * PerformLogin followed by ContinueLogin, which takes the state and codeVerifier that PerformLogin
 * returned.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Text.Json;
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using TeacherStudio.Core.Services;
using HttpMethod = System.Net.Http.HttpMethod;
using Cloud = Core.Services.Cloud;

namespace DrateTo.CrossPlatform.Services
{
    public class GoogleCalendarServicev3 : GoogleCloudServicev3, IGoogleCalendarServicev3
    {
        private ICachingService _cachingService;
        private IWebAuthenticationService _webAuthenticationService;
        private IPlatformService _platformService;

        /// <summary>
        /// The trailing slash keeps "v3/" when relative paths like calendars/primary/events are
        /// resolved against this base.
        /// </summary>
        private string _baseUri = ServiceEndpoints.Map("https://www.googleapis.com/calendar/v3/");

        public GoogleCalendarServicev3(IWebAuthenticationService webAuthenticationService,
            ICachingService cachingService, IPlatformService platformService, ILogger<CloudService> logger) : base(
            webAuthenticationService, platformService, logger)
        {
            _webAuthenticationService = webAuthenticationService;
            _cachingService = cachingService;
            _platformService = platformService;
        }

        /// <summary>
        /// Must be set by the caller before fetching; GetToken returns it to the request handler on
        /// demand.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Expression-bodied, so the localized resource is read again on every access rather than
        /// captured once.
        /// </summary>
        public override string DisplayName =>
            DrateTo.TeacherStudio.Localization.Resources.NewGoogleAccount;

        public override CloudProvider CloudProvider => CloudProvider.Google;

        /// <summary>
        /// Synchronous despite async; it is only handed to AuthenticatedHttpClientHandler as the
        /// token delegate.
        /// </summary>
        private async Task<string> GetToken()
        {
            return AccessToken;
        }

        private SimpleApiClient GetGoogleCalendarApi()
        {
            // Builds a new HttpClient per call, so each fetch uses its own client with the same
            // base address.
            return new SimpleApiClient(new HttpClient(new AuthenticatedHttpClientHandler(GetToken))
            {
                BaseAddress = new Uri(_baseUri)
            });
        }

        public async Task<(WebAuthenticationResponse result, string? state, string? codeVerifier)> PerformLogin(
            string? authorizeUrl, string? clientId, string? clientSecret, string? redirectUri, string? callbackUri,
            string? accessTokenUrl, string scopes)
        {
            var result = await _webAuthenticationService.LaunchBrowserLogin(authorizeUrl, clientId, clientSecret,
                redirectUri, callbackUri, accessTokenUrl, scopes);

            // The response item is null; the state and codeVerifier must be kept by the caller and
            // passed to ContinueLogin once the redirect arrives.
            return (null, result.state, result.codeVerifier);
        }

        public async Task<List<GoogleCalendarList>> GetCalendars()
        {
            try
            {
                // Any failure in the request or parse is caught below and yields an empty list.
                var content = await GetGoogleCalendarApi().GetJsonAsync("users/me/calendarList");
                var ans = JsonSerializer.Deserialize<GoogleCalendarLists>(content,
                    Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarLists)?.Items;
                // Covers a null document or null Items, so callers always get a list.
                return ans ?? new List<GoogleCalendarList>();
            }
            catch (Exception)
            {
            }

            return new List<GoogleCalendarList>();
        }

        public async Task<List<GoogleCalendarEvent>> GetEvents(DateTime start, DateTime end)
        {
            try
            {
                // Key built from the local, unconverted bounds; the same DateTime pair reuses the
                // same entry even though the query uses UTC.
                var cacheKey = "cloudschedule" + start.ToString("s") + end.ToString("s");
                var cachedContent = await _cachingService.GetText(cacheKey);
                // An empty cache value, or one that parses to null, is treated as a miss.
                var events = string.IsNullOrEmpty(cachedContent)
                    ? null
                    : JsonSerializer.Deserialize<GoogleCalendarEvents>(cachedContent,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                if (events == null)
                {
                    // Google Calendar API uses a different format for the dates; S is the same format as ours without the millis or timezone.
                    var timeMax = end.ToUniversalTime().ToString("s") + ".000Z";
                    var timeMin = start.ToUniversalTime().ToString("s") + ".000Z";
                    // singleEvents=true returns recurring events as individual instances; the
                    // timestamps are escaped because they contain colons.
                    var content = await GetGoogleCalendarApi()
                        .GetJsonAsync($"calendars/primary/events?singleEvents=true&timeMax={Uri.EscapeDataString(timeMax)}&timeMin={Uri.EscapeDataString(timeMin)}");
                    events = JsonSerializer.Deserialize<GoogleCalendarEvents>(content,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                    if (events != null)
                    {
                        var contentString = JsonSerializer.Serialize(events,
                            Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                        // Stored only when parsing succeeded, so a null result is retried from the
                        // API next time.
                        await _cachingService.InsertObject(cacheKey, contentString);
                    }
                }

                if (events != null)
                {
                    // Served from the cache or from the fresh fetch, whichever filled events.
                    return events.Items;
                }
            }
            catch (Exception)
            {
            }

            // Fallback when an exception was swallowed or nothing parsed.
            return new List<GoogleCalendarEvent>();
        }

        public async Task<List<GoogleCalendarEvent>> GetEventsByCalendar(string calendarId, DateTime start, DateTime end)
        {
            try
            {
                // Adding calendarId keeps each calendar's cache entry for a given range apart.
                var cacheKey = "cloudschedule" + calendarId + start.ToString("s") + end.ToString("s");
                var cachedContent = await _cachingService.GetText(cacheKey);
                var events = string.IsNullOrEmpty(cachedContent)
                    ? null
                    : JsonSerializer.Deserialize<GoogleCalendarEvents>(cachedContent,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                if (events == null)
                {
                    // Google Calendar API uses a different format for the dates; S is the same format as ours without the millis or timezone.
                    var timeMax = end.ToUniversalTime().ToString("s") + ".000Z";
                    var timeMin = start.ToUniversalTime().ToString("s") + ".000Z";
                    // calendarId is escaped so it stays a single path segment of the URL.
                    var content = await GetGoogleCalendarApi()
                        .GetJsonAsync(
                            $"calendars/{Uri.EscapeDataString(calendarId)}/events?singleEvents=true&timeMax={Uri.EscapeDataString(timeMax)}&timeMin={Uri.EscapeDataString(timeMin)}");
                    events = JsonSerializer.Deserialize<GoogleCalendarEvents>(content,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                    if (events != null)
                    {
                        var contentString =
                            JsonSerializer.Serialize(events,
                                Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                        // Same write-back rule as GetEvents: only a non-null parse is cached.
                        await _cachingService.InsertObject(cacheKey, contentString);
                    }
                }

                if (events != null)
                {
                    return events.Items;
                }
            }
            catch (Exception)
            {
            }

            return new List<GoogleCalendarEvent>();
        }

        public WebAuthenticationResponse? ContinueLogin(Uri uri, string? state, string? codeVerifier)
        {
            // Hands the redirect Uri and the saved state and codeVerifier to the authentication
            // service and returns its possibly null result.
            return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
        }
    }
}

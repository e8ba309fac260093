/*
 * Reads a Google account's calendar list and events from the Calendar v3 REST endpoint, and fronts
 * the browser OAuth login for it. Every fetch builds a fresh SimpleApiClient whose handler is
 * given GetToken, which returns the settable AccessToken, so AccessToken has to be assigned before
 * any fetch. Login takes two calls: PerformLogin starts the browser flow and returns state and
 * codeVerifier, which the caller later passes to ContinueLogin along with the redirect Uri. Event
 * queries look in the caching service first under a key built from the range, call the API only on
 * a miss, and write the parsed result back. Every fetch swallows exceptions and returns an empty
 * list instead.
 */
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Text.Json;
using DrateTo.TeacherStudio.Localization;
using TeacherStudio.Core.Services;
using Cloud = Core.Services.Cloud;

namespace DrateTo.CrossPlatform.Services
{
    public class GoogleCalendarServicev2 : GoogleCloudServicev2, IGoogleCalendarServicev2
    {
        private readonly ICachingService _cachingService;
        private readonly IWebAuthenticationService _webAuthenticationService;
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Base address for the relative paths below, passed through ServiceEndpoints.Map first.
        /// The trailing slash matters: without it, Uri resolution would drop the last segment and
        /// paths such as users/me/calendarList would lose "v3/".
        /// </summary>
        private string _baseUri = ServiceEndpoints.Map("https://www.googleapis.com/calendar/v3/");

        public GoogleCalendarServicev2(IWebAuthenticationService webAuthenticationService,
            ICachingService cachingService, IPlatformService platformService, ILogger<CloudService> logger) : base(
            webAuthenticationService, platformService, logger)
        {
            _webAuthenticationService = webAuthenticationService;
            _cachingService = cachingService;
            _platformService = platformService;
        }

        /// <summary>
        /// Token that the request handler obtains through GetToken. Nothing in this class assigns
        /// it, so the caller must set it after login and before GetCalendars or either event fetch.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Has no await and completes at once; it exists so it can be handed to
        /// AuthenticatedHttpClientHandler as a delegate, which returns whatever AccessToken holds
        /// when it is invoked.
        /// </summary>
        private async Task<string> GetToken()
        {
            return AccessToken;
        }

        private SimpleApiClient GetGoogleCalendarApi()
        {
            // A new HttpClient and SimpleApiClient are created on every call, so no client
            // outlives a single fetch.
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

            // The first tuple item is null here. The parsed WebAuthenticationResponse comes only
            // from ContinueLogin, which needs the state and codeVerifier returned now.
            return (null, result.state, result.codeVerifier);
        }

        public async Task<List<GoogleCalendarList>> GetCalendars()
        {
            try
            {
                // Any exception from the request or from parsing is swallowed by the empty catch
                // below, and the method falls through to an empty list.
                var content = await GetGoogleCalendarApi().GetJsonAsync("users/me/calendarList");
                var ans = JsonSerializer.Deserialize<GoogleCalendarLists>(content,
                    Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarLists)?.Items;
                // A null document and a null Items both become an empty list, so this method never
                // returns null.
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
                // The key uses the unconverted start and end joined with no separator, while the
                // query below uses UTC. The same DateTime pair therefore always hits the same
                // entry: the prefix plus two 19-character "s" strings.
                var cacheKey = "cloudschedule" + start.ToString("s") + end.ToString("s");
                var cachedContent = await _cachingService.GetText(cacheKey);
                // A missing or empty cache entry counts as a miss, and so does a cached entry that
                // deserializes to null; both fall through to a fresh API call.
                var events = string.IsNullOrEmpty(cachedContent)
                    ? null
                    : JsonSerializer.Deserialize<GoogleCalendarEvents>(cachedContent,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                if (events == null)
                {
                    // Google Calendar API uses a different format for the dates; S is the same format as ours without the millis or timezone.
                    var timeMin = start.ToUniversalTime().ToString("s");
                    // "s" gives, for example, 2024-03-01T08:00:00; the bounds are converted to
                    // UTC first, so appending .000Z labels them correctly as UTC.
                    timeMin += ".000Z"; // Magic number to trick it into being UTC
                    var timeMax = end.ToUniversalTime().ToString("s");
                    timeMax += ".000Z"; // Magic number to trick it into being UTC
                    // singleEvents=true asks the API to expand recurring events into separate
                    // instances. EscapeDataString turns the colons in the timestamps into %3A.
                    var content = await GetGoogleCalendarApi()
                        .GetJsonAsync($"calendars/primary/events?singleEvents=true&timeMax={Uri.EscapeDataString(timeMax)}&timeMin={Uri.EscapeDataString(timeMin)}");
                    events = JsonSerializer.Deserialize<GoogleCalendarEvents>(content,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                    if (events != null)
                    {
                        // The cache holds the events object serialized again through the same
                        // source-generated context, so the cache read above parses it with
                        // matching type info.
                        var contentString =
                            JsonSerializer.Serialize(events,
                                Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                        // Only a non-null result is written, so a failed parse leaves the entry
                        // empty and the next call with this range queries the API again.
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

            // Reached when an exception was swallowed, or when both the cache and the API produced
            // null.
            return new List<GoogleCalendarEvent>();
        }

        public async Task<List<GoogleCalendarEvent>> GetEventsByCalendar(string calendarId, DateTime start, DateTime end)
        {
            try
            {
                // calendarId sits between the prefix and the dates, so each calendar gets its own
                // entry for the same range.
                var cacheKey = "cloudschedule" + calendarId + start.ToString("s") + end.ToString("s");
                var cachedContent = await _cachingService.GetText(cacheKey);
                var events = string.IsNullOrEmpty(cachedContent)
                    ? null
                    : JsonSerializer.Deserialize<GoogleCalendarEvents>(cachedContent,
                        Cloud.GoogleCalendarApiJsonContext.Default.GoogleCalendarEvents);
                if (events == null)
                {
                    // Google Calendar API uses a different format for the dates; S is the same format as ours without the millis or timezone.
                    var timeMin = start.ToUniversalTime().ToString("s");
                    timeMin += ".000Z"; // Magic number to trick it into being UTC
                    var timeMax = end.ToUniversalTime().ToString("s");
                    timeMax += ".000Z"; // Magic number to trick it into being UTC
                    // calendarId is escaped as one path segment, so characters such as '/' or '#'
                    // in an id cannot change the request path.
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
            // Passes the redirect Uri, with the state and codeVerifier from PerformLogin, to the
            // authentication service and returns its result, which may be null, unchanged.
            return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
        }
    }
}

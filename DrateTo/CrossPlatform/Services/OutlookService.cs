/*
 * Fetches the signed-in user's Outlook calendars and calendar-view events from Microsoft Graph,
 * using the token held in AccessToken. Each request goes through a new SimpleApiClient whose
 * handler is given GetToken, and responses are parsed with the source-generated
 * OutlookApiJsonContext. Event queries check ICachingService first under a key built from the
 * range, call Graph only on a miss, and then store the result. Any failure comes back as an empty
 * list, and the login steps are handed to IWebAuthenticationService.
 */
using System.Net.Http;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using Core.Services.Cloud;

namespace DrateTo.CrossPlatform.Services;

public class OutlookService:MicrosoftCloudService, IOutlookService
{
    private ICachingService _cachingService;
    /// <summary>
    /// Graph paths such as "me/calendars" resolve relative to this address, so it must keep its
    /// trailing slash; without it the final "v1.0" segment would be replaced rather than extended.
    /// </summary>
    private string _outlookBaseUri = ServiceEndpoints.Map("https://graph.microsoft.com/v1.0/");
    private string _outlookBetaBaseUri = ServiceEndpoints.Map("https://graph.microsoft.com/beta/");
    private IWebAuthenticationService _webAuthenticationService;

    public OutlookService(IWebAuthenticationService webAuthenticationService,
        ICachingService cachingService,
        IPlatformService platformService,
        ILogger<CloudService> logger) : base(webAuthenticationService, platformService, logger)
    {
        _webAuthenticationService = webAuthenticationService;
        _cachingService = cachingService;
    }


    public string AccessToken { get; set; }

    private Task<string> GetToken()
    {
        return Task.FromResult(AccessToken);
    }

    /// <summary>
    /// A new HttpClient and handler are built on every call, and the shown callers use each one for
    /// a single request.
    /// </summary>
    private SimpleApiClient GetOutlookApi()
    {
        var baseUri = new Uri(_outlookBaseUri);
        return new SimpleApiClient(new HttpClient(new AuthenticatedHttpClientHandler(GetToken))
            { BaseAddress = new Uri(_outlookBaseUri) });
    }

    /// <summary>
    /// Only the second and third items of the browser login result are passed on; the first slot of
    /// the returned tuple is null here.
    /// </summary>
    public virtual async Task<(WebAuthenticationResponse, string?, string?)> PerformLogin(string authorizeUrl, string clientId, string? clientSecret, string redirectUri, string? callbackUri,
        string? accessTokenUrl, string scopes)
    {
        var response = await _webAuthenticationService.LaunchBrowserLogin(authorizeUrl, clientId, clientSecret, redirectUri, callbackUri,
            accessTokenUrl, scopes);
        return (null,response.Item2, response.Item3);
    }

    public async Task<List<OutlookCalendar>> GetCalendars()
    {
        try
        {
            var json = await GetOutlookApi().GetJsonAsync("me/calendars");
            // A missing body or a null Value gives an empty list, and the catch below turns
            // request or parse errors into an empty list too, so callers cannot tell a failure
            // from having no calendars.
            return JsonSerializer.Deserialize<OutlookCalendars>(json, OutlookApiJsonContext.Default.OutlookCalendars)?.Value ?? new List<OutlookCalendar>();
        }
        catch (Exception ex)
        {
        }

        return new List<OutlookCalendar>();
    }


    public async Task<List<OutlookEvent>> GetEvents(string calendarId, DateTime start, DateTime end)
    {
        try
        {
            // The key uses start and end unconverted in the sortable "s" pattern, while the query
            // sends their UTC form, so the same instants passed with different DateTime kinds
            // produce different keys.
            var cacheKey = "cloudschedule" + calendarId + start.ToString("s") + end.ToString("s");
            var calendarText = await _cachingService.GetText(cacheKey);
            var events = string.IsNullOrEmpty(calendarText)
                ? null
                : JsonSerializer.Deserialize<OutlookCalendarView>(calendarText, OutlookApiJsonContext.Default.OutlookCalendarView);
            if (events == null)
            {
                // The id and both bounds are URL-escaped; $select keeps subject, start, end and
                // bodyPreview, and $top=100 caps the response at 100 events, with no paging here.
                var json = await GetOutlookApi().GetJsonAsync($"me/calendars/{System.Uri.EscapeDataString(calendarId)}/calendarview?$select=subject,start,end,bodyPreview&startDateTime={System.Uri.EscapeDataString(start.ToUniversalTime().ToString("s"))}&endDateTime={System.Uri.EscapeDataString(end.ToUniversalTime().ToString("s"))}&$top=100");
                events = JsonSerializer.Deserialize<OutlookCalendarView>(json, OutlookApiJsonContext.Default.OutlookCalendarView);
                if (events != null)
                {
                    // The parsed view is serialized again instead of caching the raw response, so
                    // the cache holds only what the model declares.
                    var text = JsonSerializer.Serialize(events, OutlookApiJsonContext.Default.OutlookCalendarView);
                    await _cachingService.InsertObject(cacheKey, text);
                }
            }

            if (events != null)
            {
                return events.Value;
            }
        }
        catch (Exception ex)
        {
        }

        return new List<OutlookEvent>();
    }
    
    public async Task<List<OutlookEvent>> GetEvents(DateTime start, DateTime end)
    {
        try
        {
            // This follows the per-calendar overload but queries me/calendarview across all
            // calendars, and its key carries no calendar id.
            var cacheKey = "cloudschedule" + start.ToString("s") + end.ToString("s");
            var calendarText = await _cachingService.GetText(cacheKey);
            var events = string.IsNullOrEmpty(calendarText)
                ? null
                : JsonSerializer.Deserialize<OutlookCalendarView>(calendarText, OutlookApiJsonContext.Default.OutlookCalendarView);
            if (events == null)
            {
                var json = await GetOutlookApi().GetJsonAsync($"me/calendarview?$select=subject,start,end,bodyPreview&startDateTime={System.Uri.EscapeDataString(start.ToUniversalTime().ToString("s"))}&endDateTime={System.Uri.EscapeDataString(end.ToUniversalTime().ToString("s"))}&$top=100");
                events = JsonSerializer.Deserialize<OutlookCalendarView>(json, OutlookApiJsonContext.Default.OutlookCalendarView);
                if (events != null)
                {
                    var text = JsonSerializer.Serialize(events, OutlookApiJsonContext.Default.OutlookCalendarView);
                    await _cachingService.InsertObject(cacheKey, text);
                }
            }

            if (events != null)
            {
                return events.Value;
            }
        }
        catch (Exception ex)
        {
        }

        return new List<OutlookEvent>();
    }


    public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string? codeVerifier)
    {
        return _webAuthenticationService.ParseResponse(uri,state,codeVerifier);        
    }
}

// Stand-in for Avalonia.Controls.WebView's WebAuthenticationBroker (no browser engine here): it
// sends the authorize request with HttpClient and follows its redirects until one leads to the
// redirect URI, which it hands back as the callback.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Avalonia.Controls;

public class WebAuthenticatorOptions
{
    public WebAuthenticatorOptions(Uri requestUri, Uri redirectUri)
    {
        RequestUri = requestUri;
        RedirectUri = redirectUri;
    }

    public Uri RequestUri { get; }
    public Uri RedirectUri { get; }
    public bool PreferNativeWebDialog { get; set; }
}

public class WebAuthenticationResult
{
    public WebAuthenticationResult(Uri callbackUri)
    {
        CallbackUri = callbackUri;
    }

    public Uri CallbackUri { get; }
}

public static class WebAuthenticationBroker
{
    public static async Task<WebAuthenticationResult> AuthenticateAsync(TopLevel topLevel, WebAuthenticatorOptions options)
    {
        using var httpClient = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var uri = options.RequestUri;
        for (var hops = 0; hops < 10; hops++)
        {
            using var response = await httpClient.GetAsync(uri);
            var location = response.Headers.Location;
            if (location == null)
            {
                throw new InvalidOperationException($"Sign-in ended at {uri} ({(int)response.StatusCode}) without reaching {options.RedirectUri}.");
            }

            uri = location.IsAbsoluteUri ? location : new Uri(uri, location);
            if (uri.ToString().StartsWith(options.RedirectUri.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                return new WebAuthenticationResult(uri);
            }
        }

        throw new InvalidOperationException("Too many redirects during sign-in.");
    }
}

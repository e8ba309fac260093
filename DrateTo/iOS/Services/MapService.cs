/*
 * Opens the system Maps app to search for a place, always assuming the place is in Germany.
 */
using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using Foundation;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;

namespace DrateTo.iOS.Services;

public class MapService : IMapService
{
    public async Task Search(string location)
    {
        // The search text becomes the street part of the placemark, and the country is fixed.
        var placemark = new Placemark
        {
            CountryName = "Germany",
            Thoroughfare = location
        };
        var options = new MapLaunchOptions
        {
            Name = location
        };
        // Any failure to open Maps is swallowed, so callers never see an error.
        try
        {
            await placemark.OpenMapsAsync(options);
        }
        catch (Exception)
        {
        }
    }
}

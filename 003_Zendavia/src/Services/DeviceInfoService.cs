/*
 * Builds the device header from MAUI DeviceInfo. It reports the operating system as the fixed text
 * "windows" and turns the device idiom into an analytics label.
 */
using Zendavia.Models;
using Microsoft.Maui.Devices;

namespace Zendavia.Services;

public class DeviceInfoService : IDeviceInfoService
{
    public DeviceHeaderInfo GetDeviceInfo() =>
        new()
        {
            DeviceIdiom = IdiomToAnalyticsIdiom(DeviceInfo.Idiom),
            Manufacturer = DeviceInfo.Manufacturer,
            Model = DeviceInfo.Model,
            OperatingSystem = "windows",
            OperatingSystemVersion = DeviceInfo.VersionString,
        };

    /// <summary>
    /// Maps each known idiom to its label, for example Phone gives "Mobile". Any other idiom gives
    /// "Unknown".
    /// </summary>
    private string IdiomToAnalyticsIdiom(DeviceIdiom idiom)
    {
        if (idiom == DeviceIdiom.Desktop)
        {
            return "Desktop";
        }

        if (idiom == DeviceIdiom.Phone)
        {
            return "Mobile";
        }

        if (idiom == DeviceIdiom.Tablet)
        {
            return "Tablet";
        }

        if (idiom == DeviceIdiom.TV)
        {
            return "Television";
        }

        if (idiom == DeviceIdiom.Watch)
        {
            return "Wearable";
        }

        return "Unknown";
    }
}

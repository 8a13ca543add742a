using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Provides information in the form of a data structure for a device.
/// </summary>
public record DeviceHeaderInfo : IZendaviaEntity
{
    /// <summary>
    /// The form factor that describes the device.
    /// </summary>
    public required string DeviceIdiom { get; set; }

    /// <summary>
    /// The manufacturer of the device.
    /// </summary>
    public required string Manufacturer { get; set; }

    /// <summary>
    /// The model of the device.
    /// </summary>
    public required string Model { get; set; }

    /// <summary>
    /// The operating system of the device.
    /// </summary>
    public required string OperatingSystem { get; set; }

    /// <summary>
    /// The version of the operating system.
    /// </summary>
    public required string OperatingSystemVersion { get; set; }
}

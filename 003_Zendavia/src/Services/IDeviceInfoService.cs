/*
 * Returns device header info for the current device.
 */
using Zendavia.Models;

namespace Zendavia.Services;

public interface IDeviceInfoService
{
    DeviceHeaderInfo GetDeviceInfo();
}

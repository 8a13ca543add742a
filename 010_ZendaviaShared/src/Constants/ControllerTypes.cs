/*
 * Controller type strings in which Xbox and Switch are uppercase literals but PS5 is its own name.
 * ControllerTypeData wraps one required type string.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Constants;

public static class ControllerTypes
{
    public const string Xbox = "XBOX";
    public const string PS5 = nameof(PS5);
    public const string Switch = "SWITCH";
    
    public class ControllerTypeData
    {
        public required string Type { get; set; }
        
    }
}

/*
 * File categories with explicit values 1 to 5; the default 0 matches none.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileType
{
    General = 1,
    
    Image = 2,
    Video = 3,
    
    ProductBuild = 4,
    BugReportLog = 5
}

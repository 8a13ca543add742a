/*
 * Adds a private record type nested in the partial AdminProductBuildPage class.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using Zendavia.Controls.Layout;
using Zendavia.Services;

namespace Zendavia.Pages.Admins;

public partial class AdminProductBuildPage : CoreContentPage
{
    /// <summary>
    /// Positional record with value equality; UserId and EmailOrLabel may be null.
    /// </summary>
    private record ParsedBuildEntry(string Prefix, Guid? UserId, string? EmailOrLabel, bool IsRemoval);
}

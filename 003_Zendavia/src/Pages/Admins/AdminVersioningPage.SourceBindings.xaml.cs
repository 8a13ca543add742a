/*
 * Builds typed bindings from an AdminExternalGameSource to its source name and its created-date
 * string.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Extensions;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.Admins;
using Zendavia.Shared.Services;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
  /// <summary>
  /// Each call builds a binding whose path comes from the static lambda, so the bound element's
  /// context must be an AdminExternalGameSource.
  /// </summary>
  private static BindingBase CreateSourceNameBinding() =>
    BindingBase.Create(static (AdminExternalGameSource source) => source.SourceName);

  private static BindingBase CreateCreatedDateBinding() =>
    BindingBase.Create(static (AdminExternalGameSource source) => source.CreatedDateString);
}

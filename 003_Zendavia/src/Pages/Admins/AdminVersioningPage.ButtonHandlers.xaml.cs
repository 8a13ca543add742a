/*
 * Routes clicks on the versioning admin page's buttons to view model commands. Each click handler
 * passes its sender to ButtonContext and, when that call returns true, runs one command with the
 * context it resolved. Query attributes go straight to the base page, and initialisation finishes
 * at once with no work.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Layouts;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Maui.Views;
using Zendavia.Compatibility;
using Zendavia.Constants;
using Zendavia.Context;
using Zendavia.Controls;
using Zendavia.Controls.Gamers;
using Zendavia.Controls.Layout;
using Zendavia.Enums;
using Zendavia.Extensions;
using Zendavia.Imgui;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Search.Gamers;
using Zendavia.Services;
using Zendavia.SourceGenerators;
using Zendavia.Utils;
using Zendavia.ViewModels.Admins;
using Microsoft.Extensions.DependencyInjection;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage
{
    /// <summary>
    /// Only awaits the base implementation, so query handling is whatever the base page does.
    /// </summary>
    public override async ValueTask ApplyQueryAttributes(IDictionary<string, object?> query)
    {
        await base.ApplyQueryAttributes(query);
    }

    /// <summary>
    /// Returns an already completed task, so initialisation adds no work of its own.
    /// </summary>
    protected override Task HandleInitialisation()
    {
        return Task.CompletedTask;
    }

    private void OnDeleteActiveReleaseVersionClicked(object? sender, EventArgs e)
    {
        // The command runs only when ButtonContext returns true; otherwise the click is ignored
        // and no command runs.
        if (ButtonContext(sender, out var parent, out var context))
        {
            ViewModel.ConfirmDeleteActiveReleaseVersionCommand.Execute(context);
        }
    }

    private void OnDeleteClicked(object? sender, EventArgs e)
    {
        if (ButtonContext(sender, out var parent, out var context))
        {
            ViewModel.ConfirmDeleteCommand.Execute(context);
        }
    }

    private void OnPublishClicked(object? sender, EventArgs e)
    {
        if (ButtonContext(sender, out var parent, out var context))
        {
            ViewModel.PublishCommand.Execute(context);
        }
    }

    private void OnStoreClicked(object? sender, EventArgs e)
    {
        if (ButtonContext(sender, out var parent, out var context))
        {
            ViewModel.StoreCommand.Execute(context);
        }
    }

    private void OnSelectPrimaryClicked(object? sender, EventArgs e)
    {
        if (ButtonContext(sender, out var parent, out var context))
        {
            // Follows the same pattern as the handlers above, with this button mapped to
            // SelectPrimaryCommand.
            ViewModel.SelectPrimaryCommand.Execute(context);
        }
    }
}

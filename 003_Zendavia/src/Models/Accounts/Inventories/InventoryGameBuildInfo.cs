/*
 * Holds the build identity of an installed game as observable properties: build id, executable
 * name and a Guid build version.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Accounts.Inventories;

public partial class InventoryGameBuildInfo : ZendaviaPresentationObject
{
    [ObservableProperty]
    private long gameBuildId;
    [ObservableProperty]
    private string executable = string.Empty;
    [ObservableProperty]
    private Guid buildVersion;
}

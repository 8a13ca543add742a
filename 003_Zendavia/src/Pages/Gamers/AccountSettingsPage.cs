/*
 * Exposes two bindable command properties, one for editing the profile and one for editing
 * settings, so each action can be set or bound from outside the page.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Layouts;
using CommunityToolkit.Maui.Views;
using InkKit.Graphics.Geometries;
using Zendavia.Controls.Interfaces;
using Zendavia.Controls.Layout;
using Zendavia.Mvvm;
using Zendavia.Services.Media;
using Zendavia.Services.Platform;
using Markdig;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace Zendavia.Pages.Gamers;

public partial class AccountSettingsPage
    : CoreContentPage
{
    /// <summary>
    /// No default value is given, so the command reads as null until something sets or binds it.
    /// </summary>
    public static readonly BindableProperty EditProfileCommandProperty = BindableProperty.Create(
        nameof(EditProfileCommand), typeof(DelegateCommand), typeof(AccountSettingsPage));

    public static readonly BindableProperty EditSettingsCommandProperty = BindableProperty.Create(
        nameof(EditSettingsCommand), typeof(DelegateCommand), typeof(AccountSettingsPage));

    public DelegateCommand EditProfileCommand
    {
        // The property is registered as DelegateCommand, so this cast matches what the store
        // holds.
        get => (DelegateCommand)GetValue(EditProfileCommandProperty);
        // SetValue goes through the bindable-property system, so bindings see the replacement
        // command.
        set => SetValue(EditProfileCommandProperty, value);
    }

    public DelegateCommand EditSettingsCommand
    {
        get => (DelegateCommand)GetValue(EditSettingsCommandProperty);
        set => SetValue(EditSettingsCommandProperty, value);
    }
}

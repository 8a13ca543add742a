/*
 * Bindable theme record holding an identifier, a theme type and a set of colors stored as nullable
 * strings, and implementing IAppTheme. Each color property carries a ColorResource attribute whose
 * resource name matches the property's own name in every case here.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Models.Abstractions;
using Zendavia.Mvvm;
using Zendavia.Shared.Enums;

namespace Zendavia.Models;

using Zendavia.Attributes;

public partial class OrganizationAppTheme : ZendaviaPresentationObject, IAppTheme
{
    [ObservableProperty]
    long id;
    [ObservableProperty]
    AppThemeType appThemeType;

    /// <summary>
    /// The property: target puts the attribute on the generated public property rather than on the
    /// private backing field.
    /// </summary>
    [ObservableProperty][property: ColorResource("Primary")]
    string? primary;
    [ObservableProperty][property: ColorResource("PrimaryVariant")]
    string? primaryVariant;
    [ObservableProperty][property: ColorResource("Secondary")]
    string? secondary;
    [ObservableProperty][property: ColorResource("SecondaryVariant")]
    string? secondaryVariant;
    
    [ObservableProperty][property: ColorResource("Background")]
    string? background;
    [ObservableProperty][property: ColorResource("Surface")]
    string? surface;
    [ObservableProperty][property: ColorResource("Foundation")]
    string? foundation;
    [ObservableProperty][property: ColorResource("Error")]
    string? error;
    [ObservableProperty][property: ColorResource("OnPrimary")]
    string? onPrimary;
    [ObservableProperty][property: ColorResource("OnSecondary")]
    string? onSecondary;
    [ObservableProperty][property: ColorResource("OnBackground")]
    string? onBackground;
    [ObservableProperty][property: ColorResource("OnSurface")]
    string? onSurface;
    [ObservableProperty][property: ColorResource("OnFoundation")]
    string? onFoundation;
    [ObservableProperty][property: ColorResource("OnError")]
    string? onError;
}

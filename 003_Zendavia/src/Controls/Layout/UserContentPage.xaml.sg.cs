/*
 * Declares the bindable properties of UserContentPage, so they can be set from XAML or bound:
 * three view slots, a content-width mode, two boolean flags, a background overlay brush and an
 * alternate-background string. Each is a static BindableProperty that names the property it backs
 * and binds OneWay by default. Four of them send value changes to static handlers:
 * OnStaticFooterChanged, OnContentWidthChanged, OnBackgroundOverlayChanged and
 * OnAlternateBackgroundChanged. The other four only hold their values.
 */
#pragma warning disable
#nullable enable
namespace Zendavia.Controls.Layout
{
    public partial class UserContentPage : global::Zendavia.Pages.Abstractions.PageBase
    {
        /// <summary>
        /// Starts as null because default(View) is null. No change callback is registered, so
        /// setting a header runs no handler here.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty StaticHeaderProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "StaticHeader",
            returnType: typeof(global::Microsoft.Maui.Controls.View),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(global::Microsoft.Maui.Controls.View),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay
        );

        /// <summary>
        /// Unlike StaticHeader, assigning a footer calls OnStaticFooterChanged with the old and new
        /// views. The property system skips that call when the new value equals the current one.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty StaticFooterProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "StaticFooter",
            returnType: typeof(global::Microsoft.Maui.Controls.View),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(global::Microsoft.Maui.Controls.View),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: OnStaticFooterChanged
        );

        /// <summary>
        /// Defaults to null with no change callback, the same as StaticHeader.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty ContentHeaderProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "ContentHeader",
            returnType: typeof(global::Microsoft.Maui.Controls.View),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(global::Microsoft.Maui.Controls.View),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay
        );

        /// <summary>
        /// The default is ContentWidthSetting.Centered, so a page that never sets ContentWidth
        /// still reports Centered. Because the callback only runs on a real change, setting
        /// Centered on a fresh page does not call OnContentWidthChanged.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty ContentWidthProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "ContentWidth",
            returnType: typeof(global::Zendavia.Controls.Layout.UserContentPage.ContentWidthSetting),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: global::Zendavia.Controls.Layout.UserContentPage.ContentWidthSetting.Centered,
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: OnContentWidthChanged
        );

        /// <summary>
        /// A plain flag that starts false and has no change handler.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty SideBarOffsetProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "SideBarOffset",
            returnType: typeof(bool),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(bool),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay
        );

        /// <summary>
        /// Also starts false and has no callback, like SideBarOffset.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty TopBarOverrideProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "TopBarOverride",
            returnType: typeof(bool),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(bool),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay
        );

        /// <summary>
        /// The brush defaults to null. Each change of value is passed to
        /// OnBackgroundOverlayChanged.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty BackgroundOverlayProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "BackgroundOverlay",
            returnType: typeof(global::Microsoft.Maui.Controls.Brush),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: default(global::Microsoft.Maui.Controls.Brush),
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: OnBackgroundOverlayChanged
        );

        /// <summary>
        /// Typed as string with string.Empty as its default, so reading it before any assignment
        /// gives a non-null value. Changes go to OnAlternateBackgroundChanged.
        /// </summary>
        public static readonly global::Microsoft.Maui.Controls.BindableProperty UsingAlternateBackgroundProperty = global::Microsoft.Maui.Controls.BindableProperty.Create(
            propertyName: "UsingAlternateBackground",
            returnType: typeof(string),
            declaringType: typeof(global::Zendavia.Controls.Layout.UserContentPage),
            defaultValue: string.Empty,
            defaultBindingMode: global::Microsoft.Maui.Controls.BindingMode.OneWay,
            propertyChanged: OnAlternateBackgroundChanged
        );
    }
}

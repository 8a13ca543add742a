/*
 * Shows a message as a toast: sets the label, fades the toast in over 250 ms, waits the given
 * milliseconds, fades it out, then hides it.
 */
using CommunityToolkit.Maui.Views;
using Zendavia.Controls.AttachedProperties;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Converters;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Threading.Tasks;

namespace Zendavia.Controls;

public partial class ZendaviaToast : ContentView
{
    public ZendaviaToast()
    {
        InitializeComponent();
    }

    public async Task ShowAsync(string message, int duration = 3000)
    {
        ToastLabel.Text = message;
        RootToast.IsVisible = true;

        await RootToast.FadeToAsync(1, 250);
        await Task.Delay(duration);
        await RootToast.FadeToAsync(0, 250);

        // Hidden only after the fade-out completes, so the fade stays visible.
        RootToast.IsVisible = false;
    }
}

using System.Runtime.CompilerServices;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Zendavia.Extensions;

namespace Zendavia.Tests.App;

/// <summary>Every page the app registers and every popup it has builds from its XAML and resources.</summary>
[Collection(AppCollection.Name)]
public class AppBuildTests(BootedApp app) : IClassFixture<BootedApp>
{
    public static TheoryData<string> Pages() => new(new ServiceCollection().AddPages()
        .Select(page => page.ServiceType.FullName!).Distinct());

    public static TheoryData<string> Popups() => new(typeof(MauiProgram).Assembly.GetTypes()
        .Where(type => type.IsSubclassOf(typeof(Popup)) && !type.IsAbstract && !type.ContainsGenericParameters)
        .Select(type => type.FullName!));

    [Theory]
    [MemberData(nameof(Pages))]
    public void A_registered_page_resolves_through_the_apps_services(string page)
    {
        var type = typeof(MauiProgram).Assembly.GetType(page)!;

        Assert.NotNull(app.Host.Dispatcher.Run(() => app.Host.Services.GetRequiredService(type)));
    }

    [Theory]
    [MemberData(nameof(Popups))]
    public void A_popup_builds_from_its_xaml(string popup)
    {
        var type = typeof(MauiProgram).Assembly.GetType(popup)!;

        Assert.NotNull(app.Host.Dispatcher.Run(() => Build(type)));
    }

    /// <summary>
    /// Builds a type by its shortest constructor, as its callers do: what the app's services hold
    /// comes from them, the app's resources for a ResourceDictionary, view models and models are
    /// built the same way with their required members set (a list holds one such item), text is empty.
    /// </summary>
    private object? Build(Type type)
    {
        try
        {
            if (app.Host.Services.GetService(type) is { } service)
                return service;
        }
        catch (InvalidOperationException)
        {
            // Registered, but it takes a model the caller passes: built below.
        }
        if (type == typeof(ResourceDictionary))
            return Application.Current!.Resources;
        if (type == typeof(string))
            return "";
        if (type.IsValueType)
            return Activator.CreateInstance(type);
        if (type.IsInterface && type.IsGenericType && type.GetGenericArguments() is [var item] && type.IsAssignableFrom(item.MakeArrayType()))
        {
            var list = Array.CreateInstance(item, 1);
            list.SetValue(Build(item), 0);
            return list;
        }
        if (type.IsAbstract || type.IsInterface)
            return null;
        var constructor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
        var built = constructor.Invoke(constructor.GetParameters().Select(p => Build(p.ParameterType)).ToArray());
        foreach (var property in type.GetProperties().Where(p => p.IsDefined(typeof(RequiredMemberAttribute), false) && p.CanWrite))
            property.SetValue(built, Build(property.PropertyType));
        return built;
    }
}

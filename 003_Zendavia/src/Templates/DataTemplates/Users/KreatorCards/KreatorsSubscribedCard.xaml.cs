namespace Zendavia.Templates.DataTemplates.Users.KreatorCards;


// All the XAML files that have set the Build Action to MauiXaml will have corresponding
// auto generated partial classes for it wherein the InitializeComponent method is defined.
// The generated partial classes also have a collection of resource, target, event and the
// reference to all the named objects in the XAML. This generation happens at compile-time
// which means any errors in XAML code will be flagged up as build errors
public partial class KreatorsSubscribedCard
{
    /// <summary>
    /// Code-behind for the subscribed creator card; the card binds to a Kreator and routes both tap
    /// targets through the hosting page's GoToProfilePageCommand.
    /// </summary>
    public KreatorsSubscribedCard()
    {
        InitializeComponent();
    }
}

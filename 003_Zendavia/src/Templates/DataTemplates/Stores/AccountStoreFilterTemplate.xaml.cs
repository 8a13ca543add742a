/*
 * Code-behind for a MAUI data template whose content is defined in XAML.
 */
using Microsoft.Maui.Controls;

namespace Zendavia.Templates.DataTemplates.Stores;

public partial class AccountStoreFilterTemplate : DataTemplate
{
    public AccountStoreFilterTemplate()
    {
        // Loads the paired XAML markup into this template.
        InitializeComponent();
    }
}

/*
 * XAML code-behind whose constructor only loads the paired markup through InitializeComponent.
 */
namespace Zendavia.Templates.DataTemplates.Users;

public partial class AccountSkinsLockedTemplate
{
    public AccountSkinsLockedTemplate() => InitializeComponent();
}

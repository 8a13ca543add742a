using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class FullAccount : ZendaviaPresentationObject
{
    [ObservableProperty] private string firstName;
    [ObservableProperty] private string userName;
    [ObservableProperty] private string email;
    [ObservableProperty] private ObservableCollection<AccountRole> accountRoles = new();

    public FullAccount()
    {
        UserName = AccountRoles.FirstOrDefault()?.DisplayName;
    }

    // The roles arrive after construction (the accounts route's JSON); the user name is their display name.
    partial void OnAccountRolesChanged(ObservableCollection<AccountRole> value) => UserName = value.FirstOrDefault()?.DisplayName;
}

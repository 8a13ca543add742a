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
        // Runs while AccountRoles is still the new empty collection, so UserName is always set to
        // null here.
        UserName = AccountRoles.FirstOrDefault()?.DisplayName;
    }
}

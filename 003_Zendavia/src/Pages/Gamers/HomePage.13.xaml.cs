using Zendavia.Collections;
using Zendavia.Controls.Animation;
using Zendavia.Controls.Defaults;
using Zendavia.Controls.Layout;
using Zendavia.Controls.Specialized.Headers;
using Zendavia.Controls.Specialized.Kreator;
using Zendavia.Extensions;
using Zendavia.Models.PageInformation;
using Zendavia.Models.Pages;
using Zendavia.Models.Search.Gamers;
using Zendavia.Resources;
using Zendavia.Services.Net.Resolvers;
using Zendavia.Shared.Domain.Entities.Kreators;
using Zendavia.Shared.Domain.Entities.Kreators.Clients;
using Zendavia.Shared.Domain.Enums.Kreators;
using Zendavia.Shared.Domain.Enums.Kreators.Platforms;
using Microsoft.Extensions.DependencyInjection;
using SimpleShell.Controls.Controls;

namespace Zendavia.Pages.Gamers;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HomePage : CoreContentPage, IPageWithInformation
{
    private sealed partial class bas
    {
        /// <summary>
        /// Explicit parameterless constructor that does no setup. Since the type is private to the
        /// page, only page code can create it, and any state must be initialised here or in another
        /// declaration of this partial class.
        /// </summary>
        public bas()
        {
        }
    }
}

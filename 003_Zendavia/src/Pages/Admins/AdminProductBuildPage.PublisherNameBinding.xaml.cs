/*
 * Defines one binding, shared by every page instance, that reads a Publisher's Name.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Microsoft.Maui.Controls;


namespace Zendavia.Pages.Admins
{
    public partial class AdminProductBuildPage : CoreContentPage
    {
        /// <summary>
        /// Built from a lambda, so Name is read by compiled code instead of a string path.
        /// </summary>
        private static readonly BindingBase PublisherNameBinding =
            BindingBase.Create(static (Publisher publisher) => publisher.Name);
    }
}

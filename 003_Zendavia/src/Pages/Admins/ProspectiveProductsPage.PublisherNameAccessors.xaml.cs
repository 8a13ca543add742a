/*
 * Static binding helpers read and write a Publisher's Name and return the publisher as the binding
 * source; for a null publisher, the getter returns a default pair and the setter does nothing.
 */
using Zendavia.Controls.Layout;
using Zendavia.Models;

#pragma warning disable CA1806, CS1591

namespace Zendavia.Pages.Admins;

/// <summary>
/// Page component.
/// </summary>
public partial class ProspectiveProductsPage
{
    private sealed partial class BindingAccessors
    {
        internal sealed partial class PublisherNameAccessors
        {
            private static (string, bool) GetName(Publisher p) => p != null ? (p.Name, true) : default;
            private static void SetName(Publisher p, string v) { if (p != null) p.Name = v; }
            private static object GetSource(Publisher p) => p;
        }
    }
}

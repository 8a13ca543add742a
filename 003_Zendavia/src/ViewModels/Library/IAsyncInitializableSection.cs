/*
 * Contract for a section that performs its initialization asynchronously.
 */
using System.Threading.Tasks;

namespace Zendavia.ViewModels.Library;

public interface IAsyncInitializableSection
{
    Task InitializeAsync();
}

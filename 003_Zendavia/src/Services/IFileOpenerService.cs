/*
 * Opens a file by path and reports success as a bool.
 */
namespace Zendavia.Services;

public interface IFileOpenerService
{
    Task<bool> OpenAsync(string path);
}

/*
 * Opens a URI, given as a string or a Uri, and returns a bool result.
 */
using System.Threading.Tasks;

namespace LormeDor.Core.Services;

public interface IBrowserLauncher
{
    Task<bool> OpenAsync(string uri);

    Task<bool> OpenAsync(System.Uri uri);
}

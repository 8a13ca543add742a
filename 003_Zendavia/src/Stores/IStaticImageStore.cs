/*
 * Contract for producing a file path to an image tinted with a color, and for checking whether a
 * tinted copy is already cached.
 */
using Microsoft.Maui.Graphics;
using System.Threading.Tasks;

namespace Zendavia.Stores;

public interface IStaticImageStore
{
    bool IsAlreadyCachedTintedImagePath(string path, Color tintColor);
    Task<string> GetTintedImagePathAsync(string resourcePath, Color tintColor);
}

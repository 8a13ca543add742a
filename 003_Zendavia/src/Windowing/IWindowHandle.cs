/*
 * Minimal contract for anything identified by a long, which is the key the window registry looks
 * items up by.
 */
namespace Zendavia.Windowing;

public interface IWindowHandle
{
    long Identifier { get; }
}

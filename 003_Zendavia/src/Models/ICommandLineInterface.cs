/*
 * Supplies command-line arguments as a string array.
 */
namespace Zendavia.Models;

public interface ICommandLineInterface
{
    string[] GetCommandLineArgs();
}

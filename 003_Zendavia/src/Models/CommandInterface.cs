/*
 * Returns the process's command-line arguments from Environment, where element zero is the program
 * name.
 */
using Zendavia.Mvvm;

namespace Zendavia.Models;

public class CommandInterface : ICommandLineInterface, IZendaviaEntity
{
    public string[] GetCommandLineArgs()
    {
        return Environment.GetCommandLineArgs();
    }
}

/*
 * Lists the kinds of window the app opens; Unknown comes first, so it is the enum's default zero
 * value.
 */
namespace Zendavia.Windowing;

public enum ZendaviaWindowType
{
	Unknown,
    Bootstrap,
    Registration,
    Deletion,
    MainApp,
    SecondaryApp,
    Friends,
    Kollection
}

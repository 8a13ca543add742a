/*
 * Pairs a title with a loosely typed sequence of items to explore.
 */
using Zendavia.Mvvm;

namespace Zendavia.Models;

public class KollectionExplore : IZendaviaEntity
{
    public IEnumerable<object> Items = [];
    public string Title = "";
}

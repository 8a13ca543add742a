/*
 * An entity pairing a numeric Id with an optional Url string.
 */
using System.Diagnostics.CodeAnalysis;
using Zendavia.Mvvm;

namespace Zendavia.Models.Epic;

public class CacheEntry : IZendaviaEntity
{
    public int Id { get; set; }

    public string? Url { get; set; }
}

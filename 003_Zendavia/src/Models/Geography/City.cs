/*
 * An entity for a city, linked to its country and state by numeric ids.
 */
using System.Diagnostics.CodeAnalysis;
using Zendavia.Mvvm;

namespace Zendavia.Models.Geography;

public class City : IZendaviaEntity
{
	public long Id { get; set; }
	public string Name { get; set; } = string.Empty;
	public long Country_Id { get; set; }
	public long State_Id { get; set; }
}

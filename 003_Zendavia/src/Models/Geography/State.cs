/*
 * A state entity holding its country id and an in-memory table of its cities.
 */
using System.Collections.Generic;
using Zendavia.Mvvm;

namespace Zendavia.Models.Geography;

public class State : IZendaviaEntity
{
	public long Id { get; set; }
	public string? Name { get; set; }
	public string? Iso2 { get; set; }
	public long Country_Id { get; set; }

	/// <summary>
	/// Readonly reference; callers fill this one dictionary in place through Cities.
	/// </summary>
	private readonly Dictionary<long, City> cities = new();
	/// <summary>
	/// Dictionary(cityId, city)
	/// </summary>
	public Dictionary<long, City> Cities => cities;
}

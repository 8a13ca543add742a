/*
 * Contract for an object holding a settable UTC date and a settable string type tag.
 */
using System;

namespace Zendavia.Shared.Interfaces
{
	public interface ICriticalDate
	{
		DateTime DateTimeUtc
		{
			get;
			set;
		}

		string Type
		{
			get;
			set;
		}
	}
}

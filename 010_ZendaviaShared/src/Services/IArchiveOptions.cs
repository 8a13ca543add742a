/*
 * Contract for option objects that expose their ArchiveType as read-only.
 */
using Zendavia.Shared.Enums;

namespace Zendavia.Shared.Services
{
	public interface IArchiveOptions
	{
		ArchiveType ArchiveType
		{
			get;
		}
	}
}

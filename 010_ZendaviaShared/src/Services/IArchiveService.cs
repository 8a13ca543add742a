/*
 * Asynchronous archive contract that extracts an archive into a folder or packs a folder into an
 * archive, where the options argument may be left null.
 */
using System.Threading.Tasks;

namespace Zendavia.Shared.Services
{
	public interface IArchiveService
	{
		Task DecompressArchive(string archivePath, string outDir, DecompressArchiveOptions? options = null);

		Task CompressToArchive(string archivePath, string inDir, CompressToArchiveOptions? options = null);
	}
}

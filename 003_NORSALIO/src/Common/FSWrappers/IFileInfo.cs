/*
 * Abstracts a file as only its name and a long length.
 */
namespace NORSALIO.Common.FSWrappers
{
	public interface IFileInfo
	{
		string Name { get; }
		long Length { get; }
	}
}

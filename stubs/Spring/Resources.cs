// Stand-in for Spring.NET's object factory: the resource an XmlObjectFactory reads its
// definitions from.
using System.IO;

namespace Spring.Core.IO
{
	public interface IResource
	{
		Stream InputStream { get; }
		string Description { get; }
	}

	/// <summary>
	/// A stream already opened by the caller; the caller keeps ownership and closes it.
	/// </summary>
	public class InputStreamResource : IResource
	{
		private readonly Stream stream;
		private readonly string description;

		public InputStreamResource(Stream stream, string description)
		{
			this.stream = stream;
			this.description = description;
		}

		public Stream InputStream
		{
			get { return stream; }
		}

		public string Description
		{
			get { return description; }
		}
	}
}

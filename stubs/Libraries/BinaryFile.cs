// Stand-in for the outside "BinaryFile" library: unbuffered byte reads and writes on a stream.
using System.IO;

namespace BinaryFile
{
	public class BinaryFile
	{
		Stream stream;

		public BinaryFile(Stream stream, bool unused)
		{
			this.stream = stream;
		}

		public int ReadBytes(byte[] buffer, int count)
		{
			return stream.Read(buffer, 0, count);
		}

		public void WriteBytes(byte[] buffer, int offset, int count)
		{
			stream.Write(buffer, offset, count);
		}
	}
}

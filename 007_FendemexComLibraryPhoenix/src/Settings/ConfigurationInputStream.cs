using System;
using System.IO;
using System.IO.Compression;

namespace Fendemex.ComLibrary.Phoenix.Settings
{
	/// <summary>
	/// Reads a configuration as Configuration.Save writes it: gzip-compressed (recognised by the
	/// gzip magic bytes 1F 8B) or plain XML. The given stream is read to its end and left open.
	/// </summary>
	public class ConfigurationInputStream : Stream
	{
		private readonly Stream source;

		public ConfigurationInputStream(Stream input)
		{
			var buffer = new MemoryStream();
			input.CopyTo(buffer);
			buffer.Position = 0;
			byte[] data = buffer.GetBuffer();
			bool compressed = buffer.Length >= 2 && data[0] == 0x1F && data[1] == 0x8B;
			this.source = compressed ? (Stream)new GZipStream(buffer, CompressionMode.Decompress) : buffer;
		}

		public override bool CanRead => true;

		public override bool CanSeek => false;

		public override bool CanWrite => false;

		public override long Length => throw new NotSupportedException();

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return this.source.Read(buffer, offset, count);
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.source.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

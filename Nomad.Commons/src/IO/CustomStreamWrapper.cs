/*
 * Forwards the Stream members shown to whichever stream a subclass returns from BaseStream, so the
 * wrapper reads, writes and seeks exactly as that stream does.
 */
using System.IO;

namespace Nomad.Commons.IO
{
	/// <summary>A stream that forwards every member to <see cref="BaseStream"/>.</summary>
	public abstract class CustomStreamWrapper : Stream
	{
		/// <summary>The stream the members forward to.</summary>
		protected abstract Stream BaseStream { get; }

		/// <summary>
		/// BaseStream is read afresh on every call, so a subclass may switch the target stream
		/// between calls.
		/// </summary>
		public override bool CanRead { get { return this.BaseStream.CanRead; } }

		public override bool CanSeek { get { return this.BaseStream.CanSeek; } }

		public override bool CanWrite { get { return this.BaseStream.CanWrite; } }

		public override long Length { get { return this.BaseStream.Length; } }

		public override long Position
		{
			get { return this.BaseStream.Position; }
			set { this.BaseStream.Position = value; }
		}

		public override void Flush()
		{
			this.BaseStream.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// Returns the base stream's count unchanged, including 0 at its end.
			return this.BaseStream.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return this.BaseStream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			this.BaseStream.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			this.BaseStream.Write(buffer, offset, count);
		}
	}
}

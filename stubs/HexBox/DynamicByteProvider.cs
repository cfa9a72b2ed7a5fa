// Stands in for the Be.Windows.Forms.HexBox library, which no registry here serves:
// a byte provider that works on the caller's own list, not on a copy.
using System.Collections.Generic;

namespace Be.Windows.Forms
{
	public class DynamicByteProvider : IByteProvider
	{
		private readonly List<byte> bytes;
		private bool hasChanges;

		public DynamicByteProvider(List<byte> bytes)
		{
			this.bytes = bytes;
		}

		public long Length
		{
			get { return this.bytes.Count; }
		}

		public byte ReadByte(long index)
		{
			return this.bytes[(int)index];
		}

		public void WriteByte(long index, byte value)
		{
			this.bytes[(int)index] = value;
			this.hasChanges = true;
		}

		public bool HasChanges()
		{
			return this.hasChanges;
		}

		public void ApplyChanges()
		{
			this.hasChanges = false;
		}
	}
}

// Stands in for the Be.Windows.Forms.HexBox library, which no registry here serves:
// the bytes that a HexBox shows and edits.
namespace Be.Windows.Forms
{
	public interface IByteProvider
	{
		long Length { get; }
		byte ReadByte(long index);
		void WriteByte(long index, byte value);
		bool HasChanges();
		void ApplyChanges();
	}
}

namespace App.Pages
{
	/// <summary>
	/// A byte range of the target file that no segment covers yet (ArchiveReader.BuildRange).
	/// Offset is the first byte. Length is the end of the range: the last byte for the tail of the
	/// file (Position - 1), or the first byte of the next segment for a gap between two segments;
	/// ArchiveReader.BuildSegment cuts the range back so that it never reaches into a live segment.
	/// </summary>
	internal sealed partial class Chunk
	{
		internal long Offset;

		internal long Length;

		internal Chunk(long offset, long length)
		{
			Offset = offset;
			Length = length;
		}
	}
}

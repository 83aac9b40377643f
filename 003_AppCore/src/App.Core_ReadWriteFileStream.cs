/*
 * A FileStream opened for reading and writing on an existing file, with shortcuts that read and
 * write a whole array.
 */
using System.IO;
namespace App.Core{
public class ReadWriteFileStream: FileStream{PathInfo file;
	public void WriteBuffer(byte[] b)
{
// Writes the whole array, from offset zero through b.Length.
StreamAdapter.WriteBlock<Stream>(this,b,0,b.Length,43,'\\');
}
	public static implicit operator StreamAdapter(ReadWriteFileStream b)=>new StreamAdapter(b);
	/// <summary>
	/// Hides FileStream.Flush, so a call through a Stream reference runs the base version.
	/// </summary>
	public new void Flush()
{
ValueStore.CloseStream<Stream>(this,911,973);
}
	public int ReadChunk(byte[] b)=>StreamException.ReadStream<Stream>(this,b,0,b.Length,185,134);
	public ReadWriteFileStream(PathInfo b):base(b.GetPath(),FileMode.Open)
{
file=b;
}
	public ReadWriteFileStream(string b):base(b,FileMode.Open)
{
file=new PathInfo(b);
}
	public ReadWriteFileStream(TextValue b):base((string)b,FileMode.Open)
{
file=new PathInfo(b);
}}
}

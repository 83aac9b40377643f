/*
 * Wraps a FileStream in Target and sends reads, writes, seeks, flushes and truncation to helper
 * calls on it; which constructor is used decides whether Target is opened.
 */
using System;
using System.IO;
namespace App.Core{
public class FileWriter{public System.IO.FileStream Target;
PathInfo file;
	public int ReadSegment(byte[] c,int g,int j)=>StreamException.ReadStream<Stream>(Target,c,g,j,254,193);
	public int ReadAll(byte[] c)=>StreamException.ReadStream<Stream>(Target,c,0,c.Length,635,580);
	public void SeekTo(long c)
{
RandomSource.SeekStream<Stream>(Target,c,System.IO.SeekOrigin.Begin,595,'\u0243');
}
	public FileWriter(PathInfo c,string g)
{
file=c;
// OpenOrCreate keeps existing bytes, so data past the last write stays unless SetLength trims it.
Target=new System.IO.FileStream(c.GetPath(),System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Write,System.IO.FileShare.Write);
}
	public void WriteSegment(byte[] c,int g,int j)
{
StreamAdapter.WriteBlock<Stream>(Target,c,g,j,476,'\u01AB');
}
	public FileWriter(TextValue c,string g)
{
file=new PathInfo(c);
// With only a mode given, FileStream opens for both reading and writing.
Target=new System.IO.FileStream((string)c,System.IO.FileMode.OpenOrCreate);
}
	public void Flush()
{
ValueStore.CloseStream<Stream>(Target,561,627);
}
	/// <summary>
	/// Leaves Target null, so the stream methods need it set first.
	/// </summary>
	public FileWriter(TextValue c)
{
file=new PathInfo(c);
}
	public void SetLength(long c)
{
CallbackHost.TruncateStream<Stream>(Target,c,556,515);
}
	internal static byte[] ToByteArray<T0>(T0 c,int g,char j) where T0:MemoryStream
{
return c.ToArray();}
	/// <summary>
	/// Returns the lower of the two values, e.g. 5 and 3 gives 3.
	/// </summary>
	internal static long GetSmaller(long c,long g,char j,char k)
{
return Math.Min(c,g);
}
	internal static System.Security.Cryptography.MD5 CreateMd5(char c,short g)
{
return System.Security.Cryptography.MD5.Create();
}
	internal static string GetFullName<T0>(T0 c,short g,int j) where T0:FileSystemInfo
{
return c.FullName;
}}
}

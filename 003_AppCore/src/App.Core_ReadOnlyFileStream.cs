/*
 * A FileStream opened read-only on an existing file; it keeps its PathInfo and converts to
 * StreamWrapper for helpers that take one.
 */
using System.IO;
using System.Reflection;
namespace App.Core{
public class ReadOnlyFileStream: FileStream{PathInfo file;
	public static implicit operator StreamWrapper(ReadOnlyFileStream a)=>new StreamWrapper(a);
	/// <summary>
	/// Declared with new, so this runs only through a ReadOnlyFileStream reference, not through
	/// Stream.
	/// </summary>
	public new void Flush()
	{
ValueStore.CloseStream<Stream>(this,288,354);
	}
	public int ReadBuffer(byte[] a)=>StreamException.ReadStream<Stream>(this,a,0,a.Length,240,207);
	public ReadOnlyFileStream(PathInfo a):base(a.GetPath(),FileMode.Open,FileAccess.Read)
{
file=a;
}
	public ReadOnlyFileStream(string a):base(a,FileMode.Open,FileAccess.Read)
{
file=new PathInfo(a);
}
	public ReadOnlyFileStream(TextValue a):base((string)a,FileMode.Open,FileAccess.Read)
{
file=new PathInfo(a);
}
	internal static object GetFieldValue<T0,T1>(T0 a,T1 c,char d,char g) where T0:FieldInfo
{
return a.GetValue(c);
}
	internal static object CopyValue<T0>(T0 a,char c,short d) where T0:class
{
// Throws InvalidCastException when a is not a string.
return ((string)(object)a).Clone();
}}
}

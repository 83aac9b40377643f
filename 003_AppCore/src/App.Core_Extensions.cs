using System;
using System.IO;
using System.Reflection;
using System.Xml;
namespace App.Core{
public static class Extensions{public static System.Reflection.FieldInfo[]GetAllFields(this Type b)=>CodecException.ReadFieldInfos<Type>(b,977,935);
	public static int ReadBlock(this StreamWrapper b,byte[]c,int e,int f)=>StreamException.ReadStream<Stream>(b,c,e,f,385,446);
	/// <summary>
	/// The reader stops on the element's end tag once its text is read.
	/// </summary>
	internal static string ReadElementText<T0>(T0 b,short c,short e) where T0:XmlReader{return b.ReadString();}}
}

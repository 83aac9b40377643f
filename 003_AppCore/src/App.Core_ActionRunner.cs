/*
 * Wraps one Action as both a delegate and a ThreadStart, so a thread can run it.
 */
using System;
using System.Threading;
namespace App.Core{
public class ActionRunner{public System.Threading.ThreadStart ThreadBody;
public System.Action Callback;
	public ActionRunner(System.Action a)
{
ThreadBody=new ThreadStart(a.Invoke);
Callback=a;
}
	/// <summary>
	/// Leaves both fields null.
	/// </summary>
	public ActionRunner(){}
internal static string ToHexString(byte[] a,short b,char c)=>BitConverter.ToString(a);}
}

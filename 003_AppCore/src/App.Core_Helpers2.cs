/*
 * Holds small helpers for random numbers and closing text writers.
 */
using System;
using System.IO;
namespace App.Core{
public class Helpers2{public static  void Trace(params object[] a){}
	internal static int GenerateNumber<T0>(T0 a,char b,char c) where T0:Random
{
// Random.Next yields a non-negative value below int.MaxValue.
return a.Next();
}
	internal static void CloseWriter<T0>(T0 a,char b,char c) where T0:TextWriter
{
a.Close();
}}}

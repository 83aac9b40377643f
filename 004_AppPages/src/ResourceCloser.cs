/*
 * Closes up to three resources in turn, each in its own try block, so a failure in one never stops
 * the rest.
 */
using System;
namespace App.Pages
{
internal sealed partial class ResourceCloser
{
/// <summary>
/// Null arguments are skipped, and the order is b, then c, then a.
/// </summary>
internal static void CloseAll(AdapterScanner a,Interop.ILengthSource b,Interop.IChannel c)
{
if((object)b!=null)
{
try
{
DnsHelper.FlushResource<Interop.ILengthSource>(b,610,597);
}
catch(System.Exception d)
{
NativeBridge.ReportException<System.Exception>(d,344,'į');
}
}
if((object)c!=null)
{
try
{
StringDecoder3.Finish<Interop.IChannel>(c,970,978);
}
catch(System.Exception e)
{
NativeBridge.ReportException<System.Exception>(e,591,'ȸ');
}
}
// Failures from a are dropped without being reported, unlike those from b and c.
if(a!=null)
{
try
{
a.uc();
}
catch(System.Exception)
{
}
}
}
internal static Resource ResourceName=EndpointParser.ConvertFromString<string>(Dispatcher.StringTable.DecodeLabel(3,'\u008C',1,1054164985),374,'ħ');
}
}

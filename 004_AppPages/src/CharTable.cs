/*
 * Exception that also keeps its message in the Text field.
 */
using System;
namespace App.Pages
{
internal sealed partial class CharTable:System.Exception
{
internal string Text;
internal CharTable(string a):base(a)
{
Text=a;
}
}
}

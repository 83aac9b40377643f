/*
 * Holds the state of one store: its context, index, loader and a square size kept equal to the
 * base count. The constructor fills these and turns on caching in the loader, while Resize changes
 * the count and the size together. The nested classes only carry nodes, contexts and indexes back
 * to their owning store.
 */
using System;
namespace App.Pages
{
internal sealed partial class FileStore : Contracts.IValueSource
{
internal readonly Interop.qt source;
internal readonly int index;
internal readonly Contracts.Context context;
internal ResourceLoader loader;
internal Contracts.IBufferSink.ge size;
internal Flag enabled=ControlHost.ResolveState(false,871,840);
internal Interop.ClientTable<int,int> pending=new Interop.ClientTable<int,int>();
internal FileStore(Contracts.Context b,Interop.ItemList<Interop.PropertyBag> f,int h,Resource[] i,int[] j,int k,ResourceLoader r):base(ItemViewer.ItemComparer.ResolveOwner<Interop.Context2>(b,'§','Ñ'),f,h,i,j)
{
source=(Interop.qt)TreeNodeOps.ResolveItem<Resource,Interop.Context2>(ItemViewer.ItemComparer.ResolveOwner<Interop.Context2>(b,'˗','ʡ'),EndpointParser.ConvertFromString<string>(Interop.Context2.L,100,'5'),'ǣ','Ƹ');
index=h;
context=b;
d=f;
loader=r;
// Caching is switched on for the loader passed in before any other use of it here.
loader.HasCache=(Flag)true;
base.a=VertexWriter.ValidateCount(b,VertexWriter.MediumSize);
// Both dimensions take the same count, so a count of 8 gives an 8 by 8 size.
this.size=new Contracts.IBufferSink.ge(base.a,base.a);
}
internal void Resize(int b)
{
// Sets the count and the size together, the same way the constructor does.
base.a=b;
this.size=new Contracts.IBufferSink.ge(b,b);
}
internal static readonly Resource ColumnKey=EndpointParser.ConvertFromString<string>(StringDecoder.LookupPrimary(7,null,1138035711),950,'ϧ');
private sealed partial class RowState
{
public INode Node;
public Contracts.Context Context;
public int Index;
public FileStore Owner;
public RowState(){}
}

private sealed partial class RowUpdate
{
public Resource Text;
public FileStore.RowState State;
public RowUpdate(){}
}
internal sealed partial class Bolts
{
public Interop.AppOptions Options;
public FileStore.Rivets Parts;
public Bolts(){}
}

internal sealed partial class Rivets
{
public int First;
public int Second;
public INode Node;
public FileStore Owner;
public Rivets(){}
}
}
}

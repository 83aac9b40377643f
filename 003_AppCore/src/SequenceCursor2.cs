/*
 * Steps through an ItemList by Position. Advance only reports whether items remain and does not
 * move, while TakeNext reads the item at Position and then increments it.
 */
namespace App.Core
{
    public class SequenceCursor2<T>
    {
        public int Position;

        public ItemList<T> Items = new ItemList<T>();

        public T TakeNext()
        {
            T item = Items.GetItem(Position);
            Position = Position + 1;
            return item;
        }

        public bool Advance()
        {
            return Position < Items.Count;
        }

        public SequenceCursor2(ItemList<T> items)
        {
            Items = items;
        }
    }
}

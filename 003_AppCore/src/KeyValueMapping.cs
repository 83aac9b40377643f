/*
 * Adds no members of its own; all behaviour comes from LookupTable.
 */
namespace App.Core
{
    public class KeyValueMapping<TKey, TValue> : LookupTable<TKey, TValue>
    {
        public KeyValueMapping()
        {
        }
    }
}

/*
 * Base classes for queries identified by one or two keys. Each key is set in the constructor and
 * only read afterwards.
 */
namespace TestBlazorApp.BLL.Queries
{
    public class KeyValueQuery<TKey>
    {
        public TKey Key { get; }
        public KeyValueQuery(TKey key)
        {
            Key = key;
        }
    }

    public class KeyValueQuery<TKey, TKey2>
    {
        public TKey Key { get; }
        public TKey2 Key2 { get; }
        public KeyValueQuery(TKey key, TKey2 key2)
        {
            Key = key;
            Key2 = key2;
        }
    }
}

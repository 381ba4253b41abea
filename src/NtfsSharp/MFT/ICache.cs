/*
 * Cache contract; the in modifier lets a cache keyed by a base type accept derived keys.
 */
namespace NtfsSharp.MFT
{
    internal interface ICache<in TKey, TValue>
    {
        TValue GetValue(TKey key);

        void AddOrUpdateValue(TKey key, TValue value);
    }
}

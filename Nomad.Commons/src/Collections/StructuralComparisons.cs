using System.Collections;

namespace Nomad.Commons.Collections
{
    /// <summary>Gives a comparer that compares dictionaries by content.</summary>
    public static class StructuralComparisons
    {
        /// <summary>Two dictionaries are equal when they hold the same keys (by their own key comparer) with equal values; other objects compare with <see cref="object.Equals(object, object)"/>.</summary>
        public static readonly IEqualityComparer StructuralEqualityComparer = new DictionaryEqualityComparer();

        private class DictionaryEqualityComparer : IEqualityComparer
        {
            public new bool Equals(object x, object y)
            {
                IDictionary a = x as IDictionary, b = y as IDictionary;
                if (a == null || b == null || a == b)
                    return object.Equals(x, y);
                if (a.Count != b.Count)
                    return false;
                foreach (DictionaryEntry entry in a)
                    if (!b.Contains(entry.Key) || !object.Equals(entry.Value, b[entry.Key]))
                        return false;
                return true;
            }

            // Keys may compare by any comparer, so only the values and the count feed the hash.
            public int GetHashCode(object obj)
            {
                IDictionary a = obj as IDictionary;
                if (a == null)
                    return obj == null ? 0 : obj.GetHashCode();
                int hash = a.Count;
                foreach (object value in a.Values)
                    hash += value == null ? 0 : value.GetHashCode();
                return hash;
            }
        }
    }
}

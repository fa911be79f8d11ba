/*
 * Keeps two dictionaries in step, one from each side, so that both directions of lookup use a hash
 * lookup.
 */
namespace TaldaLix.AbstractDataTypes {
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A one-to-one map that can be looked up from either side.
    /// </summary>
    public class BiDictionary<T1, T2> : IEnumerable<KeyValuePair<T1, T2>> {
        private readonly Dictionary<T1, T2> _firstToSecond = new Dictionary<T1, T2>();
        private readonly Dictionary<T2, T1> _secondToFirst = new Dictionary<T2, T1>();

        public void Add(T1 first, T2 second) {
            // A duplicate first throws before anything is stored; a duplicate second throws after
            // the first-to-second entry has been stored.
            _firstToSecond.Add(first, second);
            _secondToFirst.Add(second, first);
        }

        /// <summary>
        /// When T1 and T2 are the same type, calls to these indexers are ambiguous, so use
        /// GetByFirst or GetBySecond.
        /// </summary>
        public T2 this[T1 first] => _firstToSecond[first];

        public T1 this[T2 second] => _secondToFirst[second];

        public T2 GetByFirst(T1 first) => _firstToSecond[first];

        public T1 GetBySecond(T2 second) => _secondToFirst[second];

        public bool ContainsKeyFirst(T1 first) => _firstToSecond.ContainsKey(first);

        public bool ContainsKeySecond(T2 second) => _secondToFirst.ContainsKey(second);

        public IEnumerable<T1> GetFirstElements => _firstToSecond.Keys;

        /// <summary>
        /// Enumerates the pairs as the first-to-second dictionary holds them.
        /// </summary>
        public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator() => _firstToSecond.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

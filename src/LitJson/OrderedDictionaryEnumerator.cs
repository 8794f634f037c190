/*
 * Adapts a generic enumerator of string keys and JsonData values to the non-generic
 * IDictionaryEnumerator interface, forwarding MoveNext and Reset and reading every property from
 * the wrapped enumerator's Current.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
    internal class OrderedDictionaryEnumerator : IDictionaryEnumerator
    {
        IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;

        public OrderedDictionaryEnumerator(IEnumerator<KeyValuePair<string, JsonData>> enumerator)
        {
            list_enumerator = enumerator;
        }

        public object Current
        {
            get { return Entry; }
        }

        /// <summary>
        /// A new DictionaryEntry is built on each read, so its key and value are only meaningful
        /// after MoveNext has returned true.
        /// </summary>
        public DictionaryEntry Entry
        {
            get
            {
                KeyValuePair<string, JsonData> curr = list_enumerator.Current;
                return new DictionaryEntry(curr.Key, curr.Value);
            }
        }
        
        public object Key
        {
            get { return list_enumerator.Current.Key; }
        }

        public object Value
        {
            get { return list_enumerator.Current.Value; }
        }

        public bool MoveNext()
        {
            return list_enumerator.MoveNext();
        }

        public void Reset()
        {
            list_enumerator.Reset();
        }
    }
}

using System.Threading;

namespace CommunicationLayer.TransmissionLayer
{
    /// <summary>
    /// Linked queue without locks that always keeps one dummy node at _first. The queue is empty
    /// when that dummy has no Next.
    /// </summary>
    internal sealed class ThreadSafeQueue<T>
    {
        private Node _last;
        private Node _first;

        internal ThreadSafeQueue()
        {
            _last = new Node();
            _first = _last;
        }

        /// <summary>
        /// _last is swapped atomically before the old tail is linked. Until the link is set, the
        /// new item is not visible and Dequeue can briefly report empty.
        /// </summary>
        internal void Enqueue(T item)
        {
            var node = new Node {Item = item};
            var temp = Interlocked.Exchange(ref _last, node);
            temp.Next = node;
        }

        /// <summary>
        /// The CAS makes the old first.Next the new dummy. If another consumer won the race, the
        /// loop retries with the fresh head.
        /// </summary>
        internal bool Dequeue(out T item)
        {
            Node first;
            do
            {
                first = _first;
                if (first.Next == null)
                {
                    item = default(T);
                    return false;
                }
            } while (first != Interlocked.CompareExchange(ref _first, first.Next, first));
            item = first.Next.Item;
            // The new dummy's Item is cleared so the queue holds no reference to an item already
            // handed out.
            first.Next.Item = default(T);
            return true;
        }

        /// <summary>
        /// Erstellt einen Knoten für das zuvor definierte Item.
        /// </summary>
        private class Node
        {
            /// <summary>
            /// Das Feld represäntiert den Dateninhalt des Knotens.
            /// </summary>
            public T Item { get; set; }

            /// <summary>
            /// Dies Feld repräsentiert einen Zeiger auf den Folgeknoten.
            /// </summary>
            public Node Next { get; set; }
        }
    }
}

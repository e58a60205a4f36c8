using System;
using System.Collections.Generic;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Keeps engine proxies for reuse, so that not every request builds a new one. A proxy is taken
    /// with HodlProxy and handed back by disposing it (the proxy calls Release). Items are created
    /// lazily, up to Size at a time; a caller waits when all of them are in use.
    /// </summary>
    public sealed class FMAuditPool<T> : IDisposable where T : class, IDisposable
    {
        private const int DefaultSize = 4;

        private static readonly Lazy<FMAuditPool<T>> instance = new Lazy<FMAuditPool<T>>(() => new FMAuditPool<T>(DefaultSize, AccessMode.FIFO));

        private readonly object sync = new object();
        private readonly LinkedList<T> free = new LinkedList<T>();
        private readonly List<T> all = new List<T>();
        private readonly AccessMode accessMode;

        public FMAuditPool(int size, AccessMode accessMode)
        {
            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), size, "The pool needs room for at least one item.");
            }

            Size = size;
            this.accessMode = accessMode;
        }

        /// <summary>
        /// Takes a proxy from the shared pool; dispose it to give it back.
        /// </summary>
        public static T HodlProxy => instance.Value.Acquire();

        public int Size { get; }

        public bool IsDisposed { get; private set; }

        public T Acquire()
        {
            lock (sync)
            {
                while (true)
                {
                    if (IsDisposed)
                    {
                        throw new ObjectDisposedException(nameof(FMAuditPool<T>));
                    }

                    if (free.Count > 0)
                    {
                        return TakeFree();
                    }

                    if (all.Count < Size)
                    {
                        var item = (T)Activator.CreateInstance(typeof(T), this);
                        all.Add(item);
                        return item;
                    }

                    System.Threading.Monitor.Wait(sync);
                }
            }
        }

        public void Release(T item)
        {
            lock (sync)
            {
                if (IsDisposed || !all.Contains(item) || free.Contains(item))
                {
                    return;
                }

                free.AddLast(item);
                System.Threading.Monitor.Pulse(sync);
            }
        }

        public void Dispose()
        {
            List<T> items;
            lock (sync)
            {
                if (IsDisposed)
                {
                    return;
                }

                IsDisposed = true;
                items = new List<T>(all);
                all.Clear();
                free.Clear();
                System.Threading.Monitor.PulseAll(sync);
            }

            // With the pool disposed, each proxy frees its engine instead of coming back.
            foreach (var item in items)
            {
                item.Dispose();
            }
        }

        private T TakeFree()
        {
            // FIFO hands out the item that waited longest, LIFO the one given back last; Circular
            // walks the items in turn, which for a free list is the same as FIFO.
            LinkedListNode<T> node = accessMode == AccessMode.LIFO ? free.Last : free.First;
            free.Remove(node);
            return node.Value;
        }
    }
}

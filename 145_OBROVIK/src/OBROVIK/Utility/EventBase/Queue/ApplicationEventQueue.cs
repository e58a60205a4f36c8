using System.Collections.Concurrent;
using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Utility.EventBase.Queue
{
    /// <summary>
    /// Hands application events one after another, in arrival order, to their handlers in the
    /// background, so the notifying call returns at once and the events of one receiver never
    /// overlap.
    /// </summary>
    public class ApplicationEventQueue
    {
        private readonly ConcurrentQueue<(ApplicationEvent Event, Action<ApplicationEvent> Handler)> events =
            new ConcurrentQueue<(ApplicationEvent, Action<ApplicationEvent>)>();
        private readonly Action<ApplicationEvent, Exception> onError;
        private int processing;

        /// <summary>
        /// Creates a queue; an exception of a handler goes to <paramref name="onError"/> and the
        /// next event is handled.
        /// </summary>
        public ApplicationEventQueue(Action<ApplicationEvent, Exception> onError)
        {
            this.onError = onError;
        }

        /// <summary>Number of events waiting.</summary>
        public int Count => events.Count;

        /// <summary>Adds an event for <paramref name="handler"/>; it is handled after the ones before it.</summary>
        public void Enqueue(ApplicationEvent applicationEvent, Action<ApplicationEvent> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));

            events.Enqueue((applicationEvent, handler));
            if (Interlocked.CompareExchange(ref processing, 1, 0) == 0)
                Task.Run(Process);
        }

        private void Process()
        {
            while (true)
            {
                while (events.TryDequeue(out var item))
                {
                    try
                    {
                        item.Handler(item.Event);
                    }
                    catch (Exception ex)
                    {
                        onError?.Invoke(item.Event, ex);
                    }
                }

                Interlocked.Exchange(ref processing, 0);
                // An event added between the last dequeue and the reset would otherwise wait for
                // the next one; take over again if so.
                if (events.IsEmpty || Interlocked.CompareExchange(ref processing, 1, 0) != 0)
                    return;
            }
        }
    }
}

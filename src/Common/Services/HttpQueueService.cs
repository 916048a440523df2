/*
 * Keeps one process-wide ordered list of pending HTTP items, shared by all callers through static
 * members.
 */
namespace Assets.Scripts.Common.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Common.Models.Primitives;

    public class HttpQueueService
    {
        /// <summary>
        /// Created lazily by Push or Pop.
        /// </summary>
        private static List<HttpQueueItem> items; 

        public static void Push(HttpQueueItem item)
        {
            if (items == null)
            {
                items = new List<HttpQueueItem>();
            }

            items.Add(item);
        }

        public static HttpQueueItem Pop()
        {
            if (items == null)
            {
                items = new List<HttpQueueItem>();
            }

            // Only peeks: the first item stays in the list until Remove is called with it. An
            // empty list yields the default value.
            return items.FirstOrDefault();
        }

        public static void Remove(HttpQueueItem item)
        {
            items.Remove(item);
        }
    }
}

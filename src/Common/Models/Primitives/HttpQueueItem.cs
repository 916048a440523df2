/*
 * Pairs a URL with a data string; both default to null.
 */
namespace Assets.Scripts.Common.Models.Primitives
{
    public class HttpQueueItem
    {
        public HttpQueueItem()
        {
        }

        public string Url { get; set; }
        public string Data { get; set; }
    }
}

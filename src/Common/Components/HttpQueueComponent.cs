/*
 * Sends queued HTTP items one at a time. In each Update with no request in flight, it takes the
 * next item from HttpQueueService.Pop and POSTs its Data as UTF-8 JSON to its Url. A coroutine
 * then waits for the reply, and only a successful reply clears isProcessing and removes the item
 * from the service.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class HttpQueueComponent : MonoBehaviour
    {
        private bool isProcessing;
        /// <summary>
        /// item is shared with the coroutine, which removes it on success. Update doesn't replace
        /// it while isProcessing is true.
        /// </summary>
        private Models.Primitives.HttpQueueItem item;

        public void Update()
        {
            if (isProcessing)
            {
                return;
            }
            item = HttpQueueService.Pop();
            if (item == null)
            {
                return;
            }

            isProcessing = true;
            var headers = new Dictionary<string, string>();
            headers.Add("Content-Type", "application/json");
            var body = Encoding.UTF8.GetBytes(item.Data);
            // Because a body is supplied, WWW sends the request as a POST with these headers.
            var www = new WWW(item.Url, body, headers);
            StartCoroutine(WaitForRequest(www));
        }

        private IEnumerator WaitForRequest(WWW request)
        {
            while (!request.isDone)
            {
                // Yielding the WWW resumes once the request finishes. A sent item is dropped; a
                // failed one stays queued, and the queue waits until the next scene sends it again.
                yield return request;
                if (request.error == null)
                {
                    isProcessing = false;
                    HttpQueueService.Remove(item);
                }
                else
                {
                    LoggerService.Log("HttpQueueComponent -> " + request.error);
                }
            }
            request.Dispose();
        }
    }
}

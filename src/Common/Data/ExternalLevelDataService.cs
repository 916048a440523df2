/*
 * Serialises an ExternalLevelDataModel into a JSON object string by hand. It pushes the string
 * with ServiceUrl onto HttpQueueService, and HttpQueueComponent later pops it and POSTs it.
 */
using System.Text;
using Assets.Scripts.Common.Models.Primitives;
using Assets.Scripts.Common.Services;

namespace Assets.Scripts.Common.Data
{
    public class ExternalLevelDataService
    {
        private const string ServiceUrl = "http://levelservices.example/api/blocks/level/data/add";

        public static void PostLevelData(ExternalLevelDataModel model)
        {
            var data = new StringBuilder();
            data.Append("{ ");
            // Every value is written as a quoted JSON string, including Moves and IsCompleted. A
            // bool formats as "True" or "False".
            data.AppendFormat(" \"UserCode\": \"{0}\", ", model.UserCode);
            data.AppendFormat(" \"LevelId\": \"{0}\", ", model.LevelId);
            data.AppendFormat(" \"ClientVersion\": \"{0}\", ", model.ClientVersion);
            data.AppendFormat(" \"Moves\": \"{0}\", ", model.Moves);
            data.AppendFormat(" \"MovesData\": \"{0}\", ", model.MovesData);
            data.AppendFormat(" \"IsCompleted\": \"{0}\" ", model.IsCompleted);
            data.Append(" }");

            var queueItem = new HttpQueueItem
            {
                Url = ServiceUrl,
                Data = data.ToString()
            };

            HttpQueueService.Push(queueItem);
        }
    }
}

/*
 * Plain holder for a received remote push message, with routing fields, a string-to-string Data
 * payload and an optional Notification part. PushNotificationHelper.OnNotificationReceive accepts
 * it.
 */
using System.Collections.Generic;

namespace SolleRo.Adapter
{
    public class RemoteMessageAdapter
    {
        public string CollapseKey { get; set; }
        public IDictionary<string, string> Data { get; set; }
        public string From { get; set; }
        public string MessageId { get; set; }
        public string MessageType { get; set; }
        public NotificationMessageAdapter Notification { get; set; }
        public long SentTime { get; set; }
        public string To { get; set; }
        public int Ttl { get; set; }
    }
}

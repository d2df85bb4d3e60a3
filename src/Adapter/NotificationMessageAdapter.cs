/*
 * Plain holder for the display fields of a push notification. It is carried as the Notification of
 * a RemoteMessageAdapter and has no behavior of its own.
 */
using System;

namespace SolleRo.Adapter
{
    public class NotificationMessageAdapter
    {
        public string Body { get; set; }
        public string Color { get; set; }
        public string Icon { get; set; }
        public Uri Link { get; set; }
        public string Sound { get; set; }
        public string Tag { get; set; }
        public string Title { get; set; }
    }
}

/*
 * Carries a notification's Token, Title, Body and string key/value Data; it has settable
 * properties and no logic.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class SendNotificationRequest
    {
        public string Token { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public Dictionary<string, string> Data { get; set; }
    }
}

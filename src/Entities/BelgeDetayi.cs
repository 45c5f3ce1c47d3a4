using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Wraps the item lines of one document.
    /// </summary>
    public class BelgeDetayi
    {
        public List<DetayRow> detaylar { get; set; }
    }
}

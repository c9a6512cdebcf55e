/*
 * Keeps a last-updated timestamp, set to the local current time when refreshed.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    public class UpdateTime
    {
        public DateTime LastUpdated { get; set; }

        public virtual void UpdateLastUpdatedTime()
        {
            LastUpdated = DateTime.Now;
        }
    }
}

/*
 * A list of TaskDefinition entries grouped under one external move id. Tag falls back to an empty
 * string, and Desc joins the activity names one per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Model
{
    public class PendentTaskGroup : List<TaskDefinition>
    {
        public PendentTaskGroup(IEnumerable<TaskDefinition> items) : base(items)
        {

        }

        public PendentTaskGroup()
        {

        }
        public string ExternalMoveId { get; set; }

        // The store-and-forward list row: the move and the activities still to send.
        public string Tag => ExternalMoveId ?? string.Empty;

        /// <summary>
        /// Tasks named X and Y give "X", a newline, then "Y"; an empty group gives an empty string.
        /// </summary>
        public string Desc => string.Join(Environment.NewLine, this.Select(t => t.ActivityName));
    }
}

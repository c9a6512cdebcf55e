/*
 * A task record carrying a move id, an event number, credentials, location and result fields.
 * Execute counts an attempt and stamps its UTC time, and Executed stores the outcome code and
 * message. Neither method sets Completed or StatusCode.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract
{
    /// <summary>
    /// Define the message that will be sent between the aplication to
    /// the worker
    /// </summary>
    public class TaskDefinition
    {
        public TaskDefinition()
        {
            // Each instance gets a fresh Guid, and any value assigned afterwards, such as by a
            // serializer, replaces it.
            TaskId = Guid.NewGuid();
        }


         public Guid TaskId { get; set; }
        /// <summary>
        /// The setter is protected, so only this class or a derived type can assign the task type.
        /// </summary>
        public virtual TaskType TaskType { get; protected set;  }
        public DateTime RegisteredDate { get; set; }
        /// <summary>
        /// Defaults to the creation time in UTC, while RegisteredDate stays DateTime.MinValue until
        /// it is set.
        /// </summary>
        public DateTime ExecutionDate { get; set; } = DateTime.UtcNow;
        public bool Completed { get; set; }
        public int StatusCode { get; set; }
        public string ExternalMoveId { get; set; }
        public int CurrentEvent { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Accuracy { get; set; }
        public string LocationProvider { get; set; }
        public string FormattedDate { get; set; }
        public string Timezone { get; set; }
        public string ActivityName { get; set; }
        public int ExecutionTimes { get; set; }
        public string Message { get; set; }
        public int ResultCode { get; set; }
        public string ActivityCode { get; set; }
        public string Details { get; set; }
        public string Version { get; set; }

        public void Execute()
        {
            // After three calls, ExecutionTimes is 3 and ExecutionDate holds the UTC time of the
            // last call.
            ExecutionTimes++;
            ExecutionDate = DateTime.UtcNow;
        }

        public void Executed(int resultCode, String message = null)
        {
            ResultCode = resultCode;
            // When message is omitted, Message becomes null, which clears any earlier text.
            Message = message;
        }
    }
}

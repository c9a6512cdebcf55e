namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure
{
    /// <summary>
    /// Used by the TaskManager implementations to to indicate that tasks should run, even if tasks are tracked in the setings
    /// </summary>
    public class ManuallyStartTaskManagerMessage
    {
        /// <summary>
        /// Key the message is sent and subscribed under; both sides must use this same text.
        /// </summary>
        public const string Name = "RunTasks";
        /// <summary>
        /// Returns a new instance on each get, so instances are never shared between senders.
        /// </summary>
        public static ManuallyStartTaskManagerMessage Empty
        {
            get
            {
                return new ManuallyStartTaskManagerMessage();
            }
        }
    }
}

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.EventMessages
{
    /// <summary>
    /// Class to Publish Event where we need to stop TaskManager Queue
    /// </summary>
    public class StopTaskManagerMessage
    {
        // Const whithe the name of the event
        public const string Name = "StopTaskManager";

        /// <summary>
        /// Gets an Empty StopTaskManagerMessage
        /// </summary>
        public static StopTaskManagerMessage Empty => new StopTaskManagerMessage();
    }
}

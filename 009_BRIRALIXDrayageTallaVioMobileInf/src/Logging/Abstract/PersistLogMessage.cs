namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging.Abstract
{
    /// <summary>
    /// Carries the on/off switch for writing logs to disk.
    /// </summary>
    public sealed class PersistLogMessage
    {
        public const string Name = "PersistLogMessage";

        public PersistLogMessage(bool newValue)
        {
            PersistLog = newValue;
        }

        public bool PersistLog { get; }
    }
}

/*
 * Immutable message whose flag switches log persistence on or off, sent under the Name key.
 */
namespace TELDEVIA.Xamarin.Forms.Logging.Abstract
{
    public sealed class PersistLogMessage
    {
        public const string Name = "PersistLogMessage";

        public PersistLogMessage(bool newValue)
        {
            PersistLog = newValue;
        }
        public bool PersistLog { get; private set; }
    }
}

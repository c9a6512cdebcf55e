/*
 * A message payload that carries only one text string.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    public class TickedMessage
    {
        public string Message { get; set; }
    }
}

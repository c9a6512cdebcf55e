/*
 * A name with a selection flag, and no change notification.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    public class CheckItem
    {
        public string Name { get; set; }
        public bool IsSelected { get; set; }
         
    }
}

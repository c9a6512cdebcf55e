/*
 * Database error message; Instance builds a new object on every read, so a CollectionFile set on
 * one never shows on the next.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Messages
{
    public sealed class DataBaseErrorMessage
    {

        public const string Name = "DatabaseError";

        public static DataBaseErrorMessage Instance
        {
            get { return new DataBaseErrorMessage();  }
        }

        public string CollectionFile = string.Empty;
    }
}

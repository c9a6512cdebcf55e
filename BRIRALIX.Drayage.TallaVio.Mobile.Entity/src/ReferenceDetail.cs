namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// A reference of a move: its description and value
    /// </summary>
    public class ReferenceDetail
    {
        public string REFERENCE_CODE_DESCRIPTION { get; set; }

        public string REFERENCE_VALUE { get; set; }
    }
}

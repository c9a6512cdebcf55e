namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;

    /// <summary>
    /// Temperature Class
    /// </summary>
    public class Temperature : BaseEntity
    {
        /// <summary>
        /// Additional information
        /// </summary>
        private string _code;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _name;

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string Code
        {
            get => this._code;
            // Notifies only when the code differs from the current value.
            set => this.SetProperty(ref this._code, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string Name
        {
            get => this._name;
            // Notifies only when the name differs from the current value.
            set => this.SetProperty(ref this._name, value);
        }
    }
}

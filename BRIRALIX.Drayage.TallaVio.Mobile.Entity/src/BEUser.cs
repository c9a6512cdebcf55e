namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    /// <summary>
    /// Summary description for BEUser
    /// </summary>
    public class BEUser
    {
        ///<summary>
        /// driverId
        /// </summary>
        public string driverId { get; set; }

        ///<summary>
        /// nameUser
        /// </summary>
        public string nameUser
		{
			get
			{
				// Always returns this fixed text, whatever was last assigned.
				return "UserName";
			}
			// Ignores the assigned value, so a user name read back never reflects login input.
			set
			{

			}
		}

        ///<summary>
        /// HistoryDays
        /// </summary>
        public string HistoryDays { get; set; }

        ///<summary>
        /// IsLogEnabled
        /// </summary>
        public bool IsLogEnabled { get; set; }

        ///<summary>
        /// LogDays
        /// </summary>
        public string LogDays { get; set; }

        /// <summary>
        /// IsSaveHistoryDays
        /// </summary>
        public bool IsSaveHistoryDays { get; set; }

        ///<summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        ///<summary>
        /// RememberUser
        /// </summary>
        public bool RememberUser { get; set; }

		///<summary>
		/// IsROUser
		/// </summary>
		public bool IsROUser { get; set; }
    }
}

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail
{
    using System;
    using System.Threading.Tasks;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

    /// <summary>
    /// Business entity for containing a move detail manual.
    /// </summary>
    public class MoveDetailManual : BaseEntity
    {
        /// <summary>
        /// Additional information
        /// </summary>
        private string currentDateTime;

        /// <summary>
        /// Additional information
        /// </summary>
        private DateTime currentDateTimeDT;

        /// <summary>
        /// Additional information
        /// </summary>
        private string description;

        /// <summary>
        /// Additional information
        /// </summary>
        private string finalDateTime;

        /// <summary>
        /// is move Late.
        /// </summary>
        private bool isLate;

        /// <summary>
        /// Late Reason
        /// </summary>
        private string lateReason;

        /// <summary>
        /// Additional information
        /// </summary>
        private string lblDateTime;

        /// <summary>
        /// Additional information
        /// </summary>
        private string lblOriginDestinyPlace;

        /// <summary>
        /// Additional information
        /// </summary>
        private string lblUpdatePlace;

        /// <summary>
        /// Additional information
        /// </summary>
        private string originDestinyPlace;

        /// <summary>
        /// Additional information
        /// </summary>
        private string originDestinyPlacePart;

        /// <summary>
        /// Additional information
        /// </summary>
        private string productNumber;

        /// <summary>
        /// Additional information
        /// </summary>
        private string tittle;

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string Tittle
        {
            get => this.tittle;
            // The property keeps the spelling "Tittle", so bindings must use that name.
            set => this.SetProperty(ref this.tittle, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string Description
        {
            get => this.description;
            set => this.SetProperty(ref this.description, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string ProductNumber
        {
            get => this.productNumber;
            set => this.SetProperty(ref this.productNumber, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string LblUpdatePlace
        {
            get => this.lblUpdatePlace;
            set => this.SetProperty(ref this.lblUpdatePlace, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string LblOriginDestinyPlace
        {
            get => this.lblOriginDestinyPlace;
            set => this.SetProperty(ref this.lblOriginDestinyPlace, value);
        }

        /// <summary>
        /// Gets or sets additional information for OriginDestinyPlace
        /// </summary>
        public string OriginDestinyPlace
        {
            get => this.originDestinyPlace;
            set => this.SetProperty(ref this.originDestinyPlace, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string OriginDestinyPlacePart
        {
            get => this.originDestinyPlacePart;
            set => this.SetProperty(ref this.originDestinyPlacePart, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string CurrentDateTime
        {
            get => this.currentDateTime;
            // This string and CurrentDateTimeDT are stored separately, and setting one never
            // updates the other.
            set => this.SetProperty(ref this.currentDateTime, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public DateTime CurrentDateTimeDT
        {
            get => this.currentDateTimeDT;
            // A DateTime value type compared with object.Equals, so assigning the same instant
            // raises no event.
            set => this.SetProperty(ref this.currentDateTimeDT, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string FinalDateTime
        {
            get => this.finalDateTime;
            set => this.SetProperty(ref this.finalDateTime, value);
        }

        /// <summary>
        /// Gets or sets additional information
        /// </summary>
        public string LblDateTime
        {
            get => this.lblDateTime;
            set => this.SetProperty(ref this.lblDateTime, value);
        }

        /// <summary>
        /// Gets or sets the reason of the delay
        /// </summary>
        public string LateReason
        {
            get => this.lateReason;
            set => this.SetProperty(ref this.lateReason, value);
        }

        /// <summary>
        /// Gets or sets header order detail
        /// </summary>
        public BEOrder BEOrder { get; set; }

        /// <summary>
        /// Gets or sets arrivals departures
        /// </summary>
        public BEArrivalDeparture BEArrivalDeparture { get; set; }

        /// <summary>
        /// Gets or sets task move detail
        /// </summary>
        public TaskMoveDetail TaskMoveDetail { get; set; }

        /// <summary>
        /// Gets or sets previous key
        /// </summary>
        public string PreviousKey { get; set; }

        /// <summary>
        /// Gets or sets OriginArrivalTime time is requested
        /// </summary>
        public bool OriginArrivalTimeRequested { get; set; }

        /// <summary>
        /// Gets or sets OriginDepartTime time is requested
        /// </summary>
        public bool OriginDepartTimeRequested { get; set; }

        /// <summary>
        /// Gets or sets DestinationArrivalTime time is requested
        /// </summary>
        public bool DestinationArrivalTimeRequested { get; set; }

        /// <summary>
        /// Gets or sets DestinationEndTime time is requested
        /// </summary>
        public bool DestinationEndTimeRequested { get; set; }

        /// <summary>
        /// Gets or sets a value indicating wheter is move is late
        /// </summary>
        public bool IsLate
        {
            get => this.isLate;
            // Unlike the requested-time flags above, IsLate notifies, so a view can react to it.
            set => this.SetProperty(ref this.isLate, value);
        }

        /// <summary>
        /// Gets or sets the post transaction to be executed.
        /// </summary>
        public Func<Task> PostTransaction { get; set; }

        /// <summary>
        /// Gets or sets previous event
        /// </summary>
        public int PreviusEvent { get; set; }

        /// <summary>
        /// Gets or sets the move Id
        /// </summary>
        public int MoveId { get; set; }
    }
}

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail
{
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;

    /// <summary>
    /// Sets options to be use in MoveDetail to Steps state
    /// </summary>
    public class MoveDetailSteps : BaseEntity
    {
        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDa;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDaColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDaColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDaWork;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDd;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDdColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDdColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDdWork;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDone;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDoneColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingDoneColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingDoneWork;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingOa;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingOaColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingOaColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingOaWork;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingOd;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingOdColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingOdColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingOdWork;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingStart;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingStartColor;

        /// <summary>
        /// Additional information
        /// </summary>
        private string _onGoingStartColorText;

        /// <summary>
        /// Additional information
        /// </summary>
        private bool _onGoingStartWork;

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveDetailSteps" /> class.
        /// </summary>
        /// <param name="color">The hexadecimal color</param>
        /// <param name="colorText">The hexadecimal color for text</param>
        public MoveDetailSteps(string color, string colorText)
        {
            // Going through the properties raises PropertyChanged during construction, when only
            // the empty default handler is attached.
            this.OnGoingStartColor = color;
            this.OnGoingStartColorText = colorText;
            // Every Work flag starts true while every running flag such as OnGoingStart stays
            // false, so each step begins workable but not in progress.
            this.OnGoingStartWork = true;
            // The same colour and text colour are applied to every step. Later changes to one step
            // do not affect the others.
            this.OnGoingDoneColor = color;
            this.OnGoingDoneColorText = colorText;
            this.OnGoingDoneWork = true;
            // The steps are set in the order Start, Done, Dd, Da, Od, Oa. The order has no effect
            // because each step sets independent fields.
            this.OnGoingDdColor = color;
            this.OnGoingDdColorText = colorText;
            this.OnGoingDdWork = true;
            this.OnGoingDaColor = color;
            this.OnGoingDaColorText = colorText;
            this.OnGoingDaWork = true;
            this.OnGoingOdColor = color;
            this.OnGoingOdColorText = colorText;
            this.OnGoingOdWork = true;
            this.OnGoingOaColor = color;
            this.OnGoingOaColorText = colorText;
            this.OnGoingOaWork = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether Start event is running
        /// </summary>
        public bool OnGoingStart
        {
            get => this._onGoingStart;
            // A step's running flag is separate from its Work flag, so both can be true or false
            // independently.
            set => this.SetProperty(ref this._onGoingStart, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Start event is working or not
        /// </summary>
        public bool OnGoingStartWork
        {
            get => this._onGoingStartWork;
            set => this.SetProperty(ref this._onGoingStartWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Start image tool background color
        /// </summary>
        public string OnGoingStartColor
        {
            get => this._onGoingStartColor;
            // Holds a hexadecimal colour string as passed to the constructor. It is stored without
            // validation.
            set => this.SetProperty(ref this._onGoingStartColor, value);
        }

        /// <summary>
        /// Gets or Sets the Start image tool STOP text color 
        /// </summary>
        public string OnGoingStartColorText
        {
            get => this._onGoingStartColorText;
            set => this.SetProperty(ref this._onGoingStartColorText, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Origin Arrive event is running
        /// </summary>
        public bool OnGoingOa
        {
            get => this._onGoingOa;
            set => this.SetProperty(ref this._onGoingOa, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Origin Arrive event is working or not
        /// </summary>
        public bool OnGoingOaWork
        {
            get => this._onGoingOaWork;
            set => this.SetProperty(ref this._onGoingOaWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Origin Arrive image tool background color
        /// </summary>
        public string OnGoingOaColor
        {
            get => this._onGoingOaColor;
            set => this.SetProperty(ref this._onGoingOaColor, value);
        }

        /// <summary>
        /// Gets or Sets the Origin Arrive image tool STOP text color 
        /// </summary>
        public string OnGoingOaColorText
        {
            get => this._onGoingOaColorText;
            set => this.SetProperty(ref this._onGoingOaColorText, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Origin Departure event is running
        /// </summary>
        public bool OnGoingOd
        {
            get => this._onGoingOd;
            set => this.SetProperty(ref this._onGoingOd, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Origin Departure event is working or not
        /// </summary>
        public bool OnGoingOdWork
        {
            get => this._onGoingOdWork;
            set => this.SetProperty(ref this._onGoingOdWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Origin Departure image tool background color
        /// </summary>
        public string OnGoingOdColor
        {
            get => this._onGoingOdColor;
            set => this.SetProperty(ref this._onGoingOdColor, value);
        }

        /// <summary>
        /// Gets or Sets the Origin Departure image tool STOP text color 
        /// </summary>
        public string OnGoingOdColorText
        {
            get => this._onGoingOdColorText;
            set => this.SetProperty(ref this._onGoingOdColorText, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Destination Arrive event is running
        /// </summary>
        public bool OnGoingDa
        {
            get => this._onGoingDa;
            set => this.SetProperty(ref this._onGoingDa, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Destination Arrive event is working or not
        /// </summary>
        public bool OnGoingDaWork
        {
            get => this._onGoingDaWork;
            set => this.SetProperty(ref this._onGoingDaWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Destination Arrive image tool background color
        /// </summary>
        public string OnGoingDaColor
        {
            get => this._onGoingDaColor;
            set => this.SetProperty(ref this._onGoingDaColor, value);
        }

        /// <summary>
        /// Gets or Sets the Destination Arrive image tool STOP text color 
        /// </summary>
        public string OnGoingDaColorText
        {
            get => this._onGoingDaColorText;
            set => this.SetProperty(ref this._onGoingDaColorText, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Destination Departure event is running
        /// </summary>
        public bool OnGoingDd
        {
            get => this._onGoingDd;
            set => this.SetProperty(ref this._onGoingDd, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Destination Departure event is working or not
        /// </summary>
        public bool OnGoingDdWork
        {
            get => this._onGoingDdWork;
            set => this.SetProperty(ref this._onGoingDdWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Destination Departure image tool background color
        /// </summary>
        public string OnGoingDdColor
        {
            get => this._onGoingDdColor;
            set => this.SetProperty(ref this._onGoingDdColor, value);
        }

        /// <summary>
        /// Gets or Sets the Destination Departure image tool STOP text color 
        /// </summary>
        public string OnGoingDdColorText
        {
            get => this._onGoingDdColorText;
            set => this.SetProperty(ref this._onGoingDdColorText, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Finish event is running
        /// </summary>
        public bool OnGoingDone
        {
            get => this._onGoingDone;
            set => this.SetProperty(ref this._onGoingDone, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether Finish event is working or not
        /// </summary>
        public bool OnGoingDoneWork
        {
            get => this._onGoingDoneWork;
            set => this.SetProperty(ref this._onGoingDoneWork, value);
        }

        /// <summary>
        /// Gets or sets the hex-code for setting the Finish image tool background color
        /// </summary>
        public string OnGoingDoneColor
        {
            get => this._onGoingDoneColor;
            set => this.SetProperty(ref this._onGoingDoneColor, value);
        }

        /// <summary>
        /// Gets or Sets the Finish image tool STOP text color 
        /// </summary>
        public string OnGoingDoneColorText
        {
            get => this._onGoingDoneColorText;
            set => this.SetProperty(ref this._onGoingDoneColorText, value);
        }

        /// <summary>
        /// Notifies all property changes to all elements in the entity.
        /// </summary>
        public void NotifyChanges()
        {
            // These names are string literals and must match the property names exactly, or
            // bindings miss the update.
            this.OnPropertyChanged("OnGoingStart");
            // Unlike SetProperty, this raises events unconditionally, so views refresh even when
            // nothing changed.
            this.OnPropertyChanged("OnGoingStartColor");
            this.OnPropertyChanged("OnGoingStartColorText");
            // All four properties of each step are announced, giving 24 events per call in the
            // fixed order Start, Oa, Od, Da, Dd, Done.
            this.OnPropertyChanged("OnGoingStartWork");
            this.OnPropertyChanged("OnGoingOa");
            this.OnPropertyChanged("OnGoingOaColor");
            this.OnPropertyChanged("OnGoingOaColorText");
            this.OnPropertyChanged("OnGoingOaWork");
            this.OnPropertyChanged("OnGoingOd");
            this.OnPropertyChanged("OnGoingOdColor");
            this.OnPropertyChanged("OnGoingOdColorText");
            this.OnPropertyChanged("OnGoingOdWork");
            this.OnPropertyChanged("OnGoingDa");
            this.OnPropertyChanged("OnGoingDaColor");
            this.OnPropertyChanged("OnGoingDaColorText");
            this.OnPropertyChanged("OnGoingDaWork");
            this.OnPropertyChanged("OnGoingDd");
            this.OnPropertyChanged("OnGoingDdColor");
            this.OnPropertyChanged("OnGoingDdColorText");
            this.OnPropertyChanged("OnGoingDdWork");
            // Any step property added later must also be listed here to be covered by a full
            // refresh.
            this.OnPropertyChanged("OnGoingDone");
            this.OnPropertyChanged("OnGoingDoneColor");
            this.OnPropertyChanged("OnGoingDoneColorText");
            this.OnPropertyChanged("OnGoingDoneWork");
        }
    }
}

/*
 * A bindable document group. WasSent, Opacity, DocAmount and IsAdditional notify through the
 * inherited SetProperty, while Name, DocType and Paths are plain properties.
 */
using System.Collections.Generic;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    public class MoveDocuments : BindableBase
    {
        private string _docAmount;
        private bool _isAdditional;
        private bool _wasSent;
        /// <summary>
        /// Starts fully opaque at 1 rather than the double default of 0.
        /// </summary>
        private double _opacity = 1;

        public string Name { get; set; }

        public bool WasSent
        {
            get { return _wasSent; }
            set { SetProperty(ref _wasSent, value); }
        }

        public string DocType { get; set; }

        public double Opacity
        {
            get { return _opacity; }
            set { SetProperty(ref _opacity, value); }
        }

        public string DocAmount
        {
            get { return _docAmount; }
            set { SetProperty(ref _docAmount, value); }
        }

        public bool IsAdditional
        {
            get { return _isAdditional; }
            set { SetProperty(ref _isAdditional, value); }
        }

        /// <summary>
        /// Starts as an empty list, so callers can add paths without a null check unless the list
        /// is replaced.
        /// </summary>
        public IList<string> Paths { get; set; } = new List<string>();
    }
}

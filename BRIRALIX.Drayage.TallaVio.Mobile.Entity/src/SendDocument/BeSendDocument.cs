/*
 * A bindable entry that pairs an id with one MoveDocuments group and two integer image values.
 * MoveDocuments, ImageMenu and ImageCheck are set through the inherited SetProperty, while Id and
 * TypeSelector are plain auto-properties that raise nothing themselves.
 */
using System.Xml.Serialization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument
{
    public class BeSendDocument : BindableBase
    {
        private int _imageCheck;
        private int _imageMenu;
        private MoveDocuments _moveDocuments;

        /// <summary>
        /// MoveExternalId reads this value, so changing Id changes both, and no change notification
        /// is raised for either.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The move the document belongs to: Id holds its external move id.
        /// </summary>
        public string MoveExternalId => Id;

       
        public MoveDocuments MoveDocuments
        {
            get { return _moveDocuments; }
            set { SetProperty(ref _moveDocuments, value); }
        }

        public int ImageMenu
        {
            get
            {
                return _imageMenu;
            }
            set { SetProperty(ref _imageMenu, value); }
        }

        public int ImageCheck
        {
            get { return _imageCheck; }
            set { SetProperty(ref _imageCheck, value); }
        }

        public SendDocumentTypeSelector TypeSelector { get; set; }
    }
}

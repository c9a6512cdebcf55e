/*
 * Edits the customer signature note of a move detail in a popup. The caller assigns DetailGeneral,
 * and OnPushed loads its note into Comments. The cancel command closes the popup and leaves the
 * detail unchanged. The submit command writes Comments back onto the same detail object, passes it
 * to UpdateMove and then closes the popup.
 */
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class AddNotesPopupViewModel : CustomViewModelBase
    {
        private readonly IReadMove _readMove;
        private string _comments;
        private int _textLength;
        private BEMoveDetail _detailGeneral;


        public AddNotesPopupViewModel(INavigator navigator, IReadMove readMove)
        {
            _navigator = navigator;
            _readMove = readMove;
        }

        public override void OnPushed()
        {
            base.OnPushed();

            // DetailGeneral must be assigned before the popup is pushed, because it is
            // dereferenced here without a null check; a null note gives a TextLength of 0.
            Comments = DetailGeneral.CustomerSignatureNote;
            TextLength = Comments?.Length ?? 0;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public string Comments
        {
            get => _comments;
            set => SetProperty(ref _comments, value);
        }

        /// <summary>
        /// The Comments setter never updates this count; only OnPushed and submit recompute it.
        /// </summary>
        public int TextLength
        {
            get => _textLength;
            set => SetProperty(ref _textLength, value);
        }

        public BEMoveDetail DetailGeneral
        {
            get => _detailGeneral;
            set => SetProperty(ref _detailGeneral, value);
        }

        #region Command
        public ICommand OnCancelButton
        {
            get
            {
                return CreateCommand(
                   () =>
                   {
                       // Comments is discarded, so DetailGeneral keeps its previous note.
                       _navigator.PopPopUpPageAsync();
                   }
               );
            }
        }

        public ICommand OnSubmitButton
        {
            get
            {
                return CreateCommand(
                   async () =>
                   {
                       // The edited text is set on the caller's detail object before UpdateMove is
                       // called.
                       DetailGeneral.CustomerSignatureNote = Comments;
                       _readMove.UpdateMove(DetailGeneral);
                       TextLength = Comments?.Length ?? 0;

                       _navigator.PopPopUpPageAsync();

                   }
               );
            }
        }
        #endregion

    }
}

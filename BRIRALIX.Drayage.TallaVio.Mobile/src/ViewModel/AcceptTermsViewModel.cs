/*
 * Backs a terms-acceptance page. Its two commands store the user's choice, notify the page's owner
 * through a callback that the owner sets, and then pop the page off the navigation stack.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
    public class AcceptTermsViewModel : CustomViewModelBase    
    {
        private readonly INavigator _navigator;
        private readonly IPersistentStorageManager _persistentStorageManager;

        public AcceptTermsViewModel(INavigator navigator, IPersistentStorageManager persistentStorageManager)
        {
            _navigator = navigator;
            _persistentStorageManager = persistentStorageManager;
        }


        #region Command

        public ICommand AcceptCommand
        {
            get
            {
                // Every read of the property builds a new command through CreateCommand.
                return CreateCommand(() => AcceptButton());
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return CreateCommand(() => CancelButton());
            }
        }

        #endregion


        #region Action

        /// <summary>
        /// Must be assigned before the accept command runs, because AcceptButton invokes it
        /// directly and a null value throws NullReferenceException.
        /// </summary>
        public Action AcceptTermsAction
        {
            get;
            set;
        }

        /// <summary>
        /// Must be assigned before the cancel command runs, because CancelButton invokes it without
        /// a null check.
        /// </summary>
        public Action DeniedTermsAction
        {
            get;
            set;
        }

        #endregion


        #region Task

        private async Task AcceptButton()
        {
            // The flag is stored before the callback runs, so code started by AcceptTermsAction
            // already sees the persisted acceptance.
            _persistentStorageManager.AddValue("userAcceptedTerms", true);
            AcceptTermsAction();
            _appseeService.RecordScreenAction("ACCEPT_TERMS_ACTION");
            _navigator.RemoveLastPageFromStack();
        }

        private async Task CancelButton()
        {
            DeniedTermsAction();
            _navigator.RemoveLastPageFromStack();
        }

        #endregion
    }
}

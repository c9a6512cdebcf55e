/*
 * Fetches and shows the documents a move requires, with their scan status. OnPushed shows a
 * loading state while LoadData runs a RequiredDocumentTask for DetailGeneral's ExternalMoveId
 * through the task manager. A missing result or list sets the empty-state message; otherwise the
 * list is copied into an observable collection for binding. DetailGeneral must be set before the
 * page is pushed.
 */
using Acr.UserDialogs;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public class MoveRequiredMovementsViewModel : CustomViewModelBase
    {
        #region Fields
        BEMoveDetail _detailGeneral;
        BEScanStatusList _currentMoveRequiredDocList;
        bool _isRequiredDocumentAvailable;
        string _emptyRequiredDocumentMessage;
        ObservableCollection<DocumentScanStatus> _lstRequiredDocumentStatusView = new ObservableCollection<DocumentScanStatus>();
        #endregion

        public override async void OnPushed()
        {
            GeofenceTallaVio.isValidScreen = false;

            // The object from StartLoading is disposed when LoadData finishes or throws.
            using (base.StartLoading(AppResources.title_activity_move_getting_docs))
            {
                await LoadData();
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async Task LoadData()
        {
            // DetailGeneral must already be set, or reading ExternalMoveId throws before any task
            // runs.
            TaskDefinition taskDefinition = new RequiredDocumentTask { ExternalMoveId = this.DetailGeneral.ExternalMoveId };

            CurrentMoveRequiredDocList = await TaskManager.Current.ExecuteTaskAsync<BEScanStatusList>(taskDefinition);
            // A non-null but empty list still counts as available, so the view shows an empty list
            // rather than the message. On failure, the previously shown document list is left as
            // it was.
            if (CurrentMoveRequiredDocList == null || CurrentMoveRequiredDocList.ScanStatusList == null)
            {
                IsRequiredDocumentAvailable = false;
                EmptyRequiredDocumentMessage = AppResources.EmptyRequiredDocumentMessage;
            }
            else
            {
                LstRequiredDocumentStatusView = new ObservableCollection<DocumentScanStatus>(CurrentMoveRequiredDocList.ScanStatusList);
                IsRequiredDocumentAvailable = true;

            }

            // Notifies again after the flags are set, so bindings on CurrentMoveRequiredDocList
            // refresh even if its setter raised nothing.
            OnPropertyChanged("CurrentMoveRequiredDocList");
        }

        public BEMoveDetail DetailGeneral { get => _detailGeneral; set => SetProperty(ref _detailGeneral, value); 
        }
        public BEScanStatusList CurrentMoveRequiredDocList { get => _currentMoveRequiredDocList; set => SetProperty(ref _currentMoveRequiredDocList, value); 

        }
        public bool IsRequiredDocumentAvailable { get => _isRequiredDocumentAvailable; set => SetProperty(ref _isRequiredDocumentAvailable, value); 
        }
        public string EmptyRequiredDocumentMessage { get => _emptyRequiredDocumentMessage; set => SetProperty(ref _emptyRequiredDocumentMessage, value); 
        }
        public ObservableCollection<DocumentScanStatus> LstRequiredDocumentStatusView { get => _lstRequiredDocumentStatusView; set => SetProperty(ref _lstRequiredDocumentStatusView, value); 
        }
    }
}

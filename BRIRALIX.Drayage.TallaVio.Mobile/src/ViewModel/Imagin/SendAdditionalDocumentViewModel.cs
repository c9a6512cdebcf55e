/*
 * Presents the move's filtered document type names as a list the user can select from, narrows
 * that list by typed text, and on confirmation stores each selected type as an additional document
 * for the move. OnPushed copies the incoming list into SaveCurrentMoveDocumentTypesListFiltered
 * before building rows, and the search always filters that saved copy. Callers must set
 * CurrentMoveDocumentTypesListFiltered, DetailGeneral and Action before the page is pushed.
 * OkCommand writes the records, removes the page from the stack and then runs Action.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class SendAdditionalDocumentViewModel : CustomViewModelBase
    {
        private readonly IBeSendDocumentRepository _iBeSendDocumentRepository;
        private readonly INavigator _navigator;
        /// <summary>
        /// Callback that OkCommand runs after the records are written and the page is removed; if
        /// it is unset, Invoke throws.
        /// </summary>
        public Action Action;
        private BEMoveDetail _detailGeneral;
        private string _chargeNumber;
        private ObservableCollection<AdditionalDoc> _lstSendDocumentView = new ObservableCollection<AdditionalDoc>();

        public SendAdditionalDocumentViewModel(INavigator navigator , IBeSendDocumentRepository iBeSendDocumentRepository)
        {
            _navigator = navigator;
            _iBeSendDocumentRepository = iBeSendDocumentRepository;
        }

        public override void OnPushed()
        {
            base.OnPushed();
            GeofenceTallaVio.isValidScreen = false;
            // Both properties now reference the same list; filtering assigns a new list to
            // CurrentMoveDocumentTypesListFiltered rather than changing this one, so the saved
            // copy keeps every name.
            SaveCurrentMoveDocumentTypesListFiltered = CurrentMoveDocumentTypesListFiltered;
            LoadList();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public List<string> CurrentMoveDocumentTypesListFiltered { get; set; }
        public List<string> SaveCurrentMoveDocumentTypesListFiltered { get; set; }
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        public ObservableCollection<AdditionalDoc> LstSendDocumentView
        {
            get { return _lstSendDocumentView; }
            set { SetProperty(ref _lstSendDocumentView, value); }
        }

        public string ChargeNumber
        {
            get { return _chargeNumber; }
            set { SetProperty(ref _chargeNumber , value); }
        }
        

        void LoadList()
        {
            // A new collection is built on each call, so every row starts unselected and
            // selections made before a filter change are not carried over.
            LstSendDocumentView = new ObservableCollection<AdditionalDoc>();
            foreach (var chargeNumber in CurrentMoveDocumentTypesListFiltered)
            {
                LstSendDocumentView.Add(new AdditionalDoc(){ Name = chargeNumber });
            }
        }

        /// <summary>
        /// Tapping a row flips its flag; nothing is stored until OkCommand runs.
        /// </summary>
        public ICommand SelectDocumentCommand => this.CreateCommand<AdditionalDoc>((addDoc) =>
        {
            addDoc.IsSelected = !addDoc.IsSelected;
        });
        public ICommand OkCommand => CreateCommand(() =>
        {
            foreach (var doc in LstSendDocumentView)
            {
                if (doc.IsSelected)
                {
                    // Each selected row becomes one record keyed by the move's ExternalMoveId,
                    // with the type name used as both Name and DocType.
                    var beSendDocument = new BeSendDocument()
                    {
                        TypeSelector = SendDocumentTypeSelector.Document,
                        Id = DetailGeneral.ExternalMoveId,
                        MoveDocuments = new MoveDocuments()
                        {
                            Name = doc.Name,
                            IsAdditional = true,
                            DocType = doc.Name
                        }
                    };

                    _iBeSendDocumentRepository.Add(beSendDocument, true);
                }
            }
            
            // The list is reset before the page is removed, and Action runs last, after the
            // navigation change.
            CurrentMoveDocumentTypesListFiltered = new List<string>();
            _navigator.RemoveLastPageFromStack();
            Action.Invoke();
        });

        public ICommand OnChargeNumberTextChanged => CreateCommand(() =>
        {
            // Null or empty text returns early without rebuilding, so the rows from the last
            // filter stay on screen.
            if (string.IsNullOrEmpty(ChargeNumber))
            {
                return;
            }

            // Filtering is case-insensitive substring matching from three characters on; for
            // example "cha" against ["Chassis", "Bill"] keeps ["Chassis"], while "ch" restores the
            // full saved list.
            if (ChargeNumber.Length >= 3)
            {
                var newFilteredList = SaveCurrentMoveDocumentTypesListFiltered.FindAll(x =>
                    x.ToUpper().Contains(ChargeNumber.ToUpper()));
                CurrentMoveDocumentTypesListFiltered = newFilteredList;
            }
            else
            {
                CurrentMoveDocumentTypesListFiltered = SaveCurrentMoveDocumentTypesListFiltered;
            }
            // Rows are rebuilt from whichever list was chosen above.
            LoadList();
        });
    }

    /// <summary>
    /// One selectable row in the list, holding a type name and a selection flag, both raised
    /// through SetProperty so the bound view updates.
    /// </summary>
    public class AdditionalDoc : BaseEntity, INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _name;
        
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }
        
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}

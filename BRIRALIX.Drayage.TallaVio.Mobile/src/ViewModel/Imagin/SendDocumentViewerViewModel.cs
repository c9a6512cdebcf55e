/*
 * Lists the stored page files of one move document and lets the user delete pages while the
 * document is still unsent. OnAppearing sets the title from the document name and rebuilds the
 * page rows. Deleting a page removes its file, drops its path from the record, recomputes the
 * uploaded-page label, saves the record and rebuilds the list. Callers must set BeSendDocument and
 * Action before the page appears.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Files;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class SendDocumentViewerViewModel : CustomViewModelBase
    {
        private readonly IFolderProvider _folderProvider;
        private readonly IBeSendDocumentRepository _iBeSendDocumentRepository;
        private readonly INavigator _navigator;
        private string _title;
        private ObservableCollection<DocumentViewer> _lstSendDocumentView = new ObservableCollection<DocumentViewer>();

        public SendDocumentViewerViewModel(INavigator navigator, IBeSendDocumentRepository iBeSendDocumentRepository, IFolderProvider folderProvider)
        {
            _navigator = navigator;
            _iBeSendDocumentRepository = iBeSendDocumentRepository;
            _folderProvider = folderProvider;
        }
       
        public ICommand DeletePathCommand => this.CreateCommand<DocumentViewer>((detail) =>
        {
	       // A document already sent cannot be edited: the command returns without touching the
	       // file or the record.
	       if (BeSendDocument.MoveDocuments.WasSent)
	       {
		       return;
	       }
            // A failed file deletion is only logged, and the path is still removed from the record
            // below.
            try
            {
                if (_folderProvider.FileExists(detail.Path))
                {
                    _folderProvider.DeleteImage(detail.Path);
                }
            }
            catch (Exception)
            {
                Logger.Current.LogInfo("Error deleting file in path: " + detail.Path);
            }


            TitleView = BeSendDocument.MoveDocuments.Name;
            // Every path equal to the deleted one is removed, so duplicate entries go together.
            BeSendDocument.MoveDocuments.Paths = BeSendDocument.MoveDocuments.Paths.Where(x => x != detail.Path)
                .ToList(); // Borrar el ITEM del Objeto
            // The label is cleared first and rebuilt only when pages remain; for example, deleting
            // one of three pages leaves 2, giving the uploaded text, the count 2 and the plural
            // page word, and deleting the last page leaves it empty.
            BeSendDocument.MoveDocuments.DocAmount = string.Empty;
	        var numPageUploaded = BeSendDocument.MoveDocuments.Paths.Count;
            var pages = numPageUploaded > 1? AppResources.item_doc_label_pages : AppResources.item_doc_label_page; // Plurals
	        if (numPageUploaded != 0)
	        {
		        BeSendDocument.MoveDocuments.DocAmount =
			        (AppResources.item_doc_label_uploaded + " " + numPageUploaded + " " + pages);
	        }

	        // The record is saved before the list is rebuilt, so Load and the caller see the
	        // trimmed Paths.
	        _iBeSendDocumentRepository.Update(this.BeSendDocument, false);
            Load();
            // Action runs after the reload so the caller can refresh its own view of the document;
            // if it is unset, Invoke throws.
            Action.Invoke();
        });

        public override void OnAppearing()
        {
            base.OnAppearing();
            //Bloque Geofence
            GeofenceTallaVio.isValidScreen = true;


            // For any selector other than Document, the last page is removed from the navigation
            // stack, and this happens on every appearance, not only the first.
            if (BeSendDocument.TypeSelector != SendDocumentTypeSelector.Document)
            {
                _navigator.RemoveLastPageFromStack();
            }

            TitleView = BeSendDocument.MoveDocuments.Name;
            Load();
        }
        public override void OnDisappearing()
        {
            
        }

        private void Load()
        {
            LstSendDocumentView = new ObservableCollection<DocumentViewer>();
            // Row labels are the page resource text followed by a 1-based index in Paths order, so
            // page numbers shift after a deletion.
            var count = 1;
            foreach (var path in BeSendDocument.MoveDocuments.Paths)
            {
                var pageNumber = $"{AppResources.item_doc_label_page} {count}";
                //Construyendo las Páginas.
                LstSendDocumentView.Add(new DocumentViewer()
                {
                    Name = pageNumber,
                    Path = path
                });
                count = count + 1;
            }
        }

        public BeSendDocument BeSendDocument { get; set; }
        public ObservableCollection<DocumentViewer> LstSendDocumentView
        {
            get { return _lstSendDocumentView; }
            set { SetProperty(ref _lstSendDocumentView, value); }
        }

        public Action Action { get; set; }

        public string TitleView
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }
    }

    /// <summary>
    /// One row in the page list, holding its display label and the file path that DeletePathCommand
    /// receives.
    /// </summary>
    public class DocumentViewer : BaseEntity 
    {
        private string _name;
        private string _path;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        public string Path
        {
            get { return _path; }
            set { SetProperty(ref _path, value); }
        }
    }
}

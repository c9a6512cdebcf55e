/*
 * Configures app startup by pairing each view model type with the page that displays it, and by
 * choosing the first page to show. RegisterViews fills the view factory, and GetDefaultPage then
 * resolves a page from that factory after reading persistent storage from the resolver. The choice
 * rests on a stored session expiration: a missing or past value leads to the login page and a
 * future one to the main menu. Any exception during the check also falls back to the login page.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.DependencyInjection
{
    using ViewModel;
    using ViewModel.Dialog;
    using ViewModel.Imagin;
    using ViewModel.Obsalia;
    using ViewModel.Move;
    using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
    using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
    using TELDEVIA.Xamarin.Forms.Persistence.Storage;
    using Xamarin.Forms;
    using Xamarin.Essentials;

    /// <summary>
    /// Boots the app service, sets up all of the services to inject into the view models.
    /// </summary>
    public class Bootstrapper : NativeBootstrapper
    {
        /// <summary>
        /// Initializes a new instance of the Bootstrapper class.
        /// </summary>
        /// <param name="application">The application being bootstrapped.</param>
        /// <param name="resolver">The resolver to use for this application.</param>
        public Bootstrapper(Application application, IResolver resolver)
            : base(application, resolver)
        {
        }

        /// <summary>
        /// Register views.
        /// </summary>
        /// <param name="viewFactory">View Factory.</param>
        protected override void RegisterViews(IViewFactory viewFactory)
        {
            // Each Register call links a view model type to a page type, so a later
            // viewFactory.Resolve call with that view model yields the matching page; the login
            // and main menu pairs are the two that GetDefaultPage resolves.
            viewFactory.Register<LoginViewModel, Pages.Login>();
            viewFactory.Register<AcceptTermsViewModel, Pages.Dialog.AcceptTerms>();
            viewFactory.Register<MainMenuViewModel, Pages.MainMenu>();
            viewFactory.Register<PlannedMoveViewModel, Pages.Move.PlannedMovesView>();
            viewFactory.Register<AssignedMovesViewModel, Pages.Move.AssignedMoves>();
            viewFactory.Register<MoveDetailViewModel, Pages.Move.MoveDetails>();
            viewFactory.Register<MoveDetailMapViewModel, Pages.Move.MoveDetailsMapView>();
            viewFactory.Register<ConfigurationViewModel, Pages.Configuration>();
            viewFactory.Register<HistoryMovesViewModel, Pages.CompletedMoves>();
            viewFactory.Register<PayoutRatesViewModel, Pages.PayoutRates>();
            viewFactory.Register<SendAdditionalInformationViewModel, Pages.SendAdditionalInformation>();
            viewFactory.Register<ConfirmPermissionViewModel, Pages.Dialog.ConfirmPermission>();
            viewFactory.Register<SendDocumentViewModel, Pages.SendDocument>();
            viewFactory.Register<EmptyContainerViewModel, Pages.Move.EmptyContainerView>();
            viewFactory.Register<AssignChasisAndCointainerViewModel, Pages.Move.AssignChasisAndCointainer>();
            viewFactory.Register<StoreForwardViewModel, Pages.StoreAndForwardView>();
            viewFactory.Register<SelectDocTypesViewModel, Pages.Dialog.SelectDocType>();
            viewFactory.Register<MoveRequiredMovementsViewModel, Pages.Move.MoveRequiredDocuments>();
            viewFactory.Register<SelectRouteViewModel, Pages.SelectRoute>();
            viewFactory.Register<MoveEventsViewModel, Pages.MoveEvents>();
            viewFactory.Register<SummaryRouteViewModel, Pages.SummaryRoute>();
            viewFactory.Register<RouteMoveDetailsViewModel, Pages.RouteMoveDetails>();
            viewFactory.Register<SendAdditionalDocumentViewModel, Pages.Imagin.SendAdditionalDocumentView>();
            viewFactory.Register<SendDocumentViewerViewModel, Pages.Imagin.SendDocumentViewerView>();
            viewFactory.Register<ManualPortDetentionViewModel, Pages.Move.ManualPortDetention>();
            viewFactory.Register<SendDocumentPreviewImageViewModel, Pages.Imagin.SendDocumentPreviewImage>();
            viewFactory.Register<EquipmentUpdatePopupViewModel, Pages.Dialog.EquipmentUpdatePopup>();
            viewFactory.Register<SignatureCaptureViewModel, Pages.Imagin.SignatureCapture>();
            viewFactory.Register<ErrorMovesViewModel, Pages.ErrorMoves>();

            // Popup views are registered with the same call as full pages.
            viewFactory.Register<AddEmailPopupViewModel, Pages.Imagin.AddEmailPopup>();

            viewFactory.Register<AddNotesPopupViewModel, Pages.Imagin.AddNotesPopup>();

            viewFactory.Register<PromptStartMoveViewModel, Pages.Dialog.PromptStartMovePopup>();

            viewFactory.Register<RetailESignatureViewModel, Pages.Imagin.RetailESignatureView>();
            viewFactory.Register<RetailESignatureDocumentViewModel, Pages.Imagin.RetailESignatureDocumentView>();

            viewFactory.Register<DetentionESignatureViewModel, Pages.Imagin.DetentionESignatureView>();

            viewFactory.Register<UploadedDocumentListViewModel, Pages.Imagin.UploadedDocumentListView>();
            viewFactory.Register<ScannedDocumentViewModel, Pages.Imagin.ScannedDocumentViewer>();
        }

        /// <summary>
        /// Gets the view to display at startup.
        /// </summary>
        /// <param name="viewFactory">The view factory being used.</param>
        /// <returns>The view to display at startup.</returns>
        protected override Page GetDefaultPage(IViewFactory viewFactory)
        {
            // Resolving storage, reading the expiration and choosing a page all sit inside the
            // try, so a failure in any of these steps still returns a page instead of throwing at
            // startup.
            try
            {
                var persistentStorageManager = this.Resolver.Resolve<IPersistentStorageManager>();

                // VersionTracking.IsFirstLaunchForVersion is true only on the first run of an app
                // whose version matches the given string, so both the four-part and three-part
                // spellings are checked; on that run the stored expiration is deleted.
                if (VersionTracking.IsFirstLaunchForVersion("4.4.4.0") || VersionTracking.IsFirstLaunchForVersion("4.4.4"))
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("IsFirstLaunchForVersion - 4.4.4.0.");

                    //force re-login...
                    persistentStorageManager.RemoveValue("Security.Expiration");
                }

                // Read as a nullable DateTime; the next check treats null the same as an expired
                // value.
                System.DateTime? expiration = persistentStorageManager.ReadValue<System.DateTime?>("Security.Expiration");               

                // Example: an expiration one hour ahead of DateTime.UtcNow goes to the main menu,
                // while one a minute behind, or null after the removal above, shows the login
                // page; the stored value is compared against the current UTC time.
                if (expiration == null || expiration.Value < System.DateTime.UtcNow)
                {
                    return viewFactory.Resolve<LoginViewModel>();
                }
                else
                {
                    Infrastructure.Infrastructure.Logger.Current.LogInfo("Performing AutoLogin: Main Menu");
                    return viewFactory.Resolve<MainMenuViewModel>();
                }
            }
            catch (System.Exception exc)
            {
                // Before the warning is logged, a PersistLogMessage built with false is published
                // through MessagingCenter under the "PersistLogMessage" key for any subscriber;
                // the login page is then returned, the same as for an expired session.
                MessagingCenter.Send(new TELDEVIA.Xamarin.Forms.Logging.Abstract.PersistLogMessage(false), "PersistLogMessage");
                Infrastructure.Infrastructure.Logger.Current.LogWarning($"Error trying to autologin - {exc}");
                return viewFactory.Resolve<LoginViewModel>();
            }
        }
    }
}

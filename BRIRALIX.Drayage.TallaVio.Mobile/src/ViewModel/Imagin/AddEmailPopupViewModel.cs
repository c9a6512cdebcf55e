/*
 * Manages the email addresses of a move's destination facility in a popup. When the popup is
 * pushed, it fetches the facility's addresses from the server, merges them into a locally stored
 * record keyed by facility code, and shows the stored non-deleted entries plus any staged
 * additions. Additions and removals are held in two in-memory lists until submit. Submit sends the
 * deletions first and then the additions, and marks stored entries deleted or sent only when each
 * call succeeds. DetailGeneral must be set before OnPushed, since every lookup and request uses
 * its DestinationId.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    public class AddEmailPopupViewModel : CustomViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Id carried by an address entered in this popup that the server has not yet assigned.
        /// GetNewEmails selects these entries, GetDeletionEmailsForFacility skips them, and
        /// DeleteEmail drops them from pendingEmails instead of staging a server deletion.
        /// </summary>
        private const int DEFAULT_FACILITY_EMAIL_ID = -1;

        private readonly IBeEmailRepository _addEmailRepository;
        private readonly IReadMove _readMove;
        /// <summary>
        /// Additions staged in this session, each with id -1. The list is recreated in OnPushed,
        /// cleared after a successful add call, and set to null by cancel.
        /// </summary>
        private List<CustomerEmail> pendingEmails;

        /// <summary>
        /// Server-known entries the user removed in this session. GetEmailsForUI hides them by
        /// address until SaveDeletionStatusInRepo flags the stored copies as deleted.
        /// </summary>
        private List<CustomerEmail> pendingDeletion;

        private ObservableCollection<CustomerEmail> _customerEmailList
            = new ObservableCollection<CustomerEmail>();
        /// <summary>
        /// Per-row height used by UpdateEmailList to size the list view.
        /// </summary>
        private const int EMAIL_LIST_VIEW_CELL_HEIGHT = 40;

        #endregion

        #region Public Properties

        private string _newEmail;
        public string NewEmail
        {
            get { return _newEmail; }
            set { SetProperty(ref _newEmail, value); }
        }

        public ObservableCollection<CustomerEmail> CustomerEmailList
        {
            get { return _customerEmailList; }
            set { SetProperty(ref _customerEmailList, value); }
        }

        private int _lstEmailHeight;
        public int LstEmailHeight
        {
            get { return _lstEmailHeight; }
            set { SetProperty(ref _lstEmailHeight, value); }
        }

        private bool _isEmailListNotEmpty;
        public bool IsEmailListNotEmpty
        {
            get { return _isEmailListNotEmpty; }
            set { SetProperty(ref _isEmailListNotEmpty, value); }
        }

        private BEMoveDetail _detailGeneral;
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        #endregion

        #region Constructors

        public AddEmailPopupViewModel(INavigator navigator,
            IBeEmailRepository addEmailRepository,
            IReadMove readMove)
        {
            _navigator = navigator;
            _addEmailRepository = addEmailRepository;
            _readMove = readMove;
        }

        #endregion

        #region Lifecycle Callbacks

        /// <summary>
        /// Because the method is async void, the caller resumes before the fetch finishes. The
        /// staged lists are reset on every push, so nothing carries over from an earlier opening.
        /// </summary>
        public async override void OnPushed()
        {
            base.OnPushed();
            pendingEmails = new List<CustomerEmail>();
            pendingDeletion = new List<CustomerEmail>();
            await RetrieveFacilityEmails();
        }

        #endregion

        #region UI Validators

        private bool CheckEmailExist(string newEmail)
        {
            bool isEmailExist
                = _addEmailRepository.FindAll(x => x.FacilityCode == DetailGeneral.DestinationId &&
                x.FacilityEmails.Where(custEmail => custEmail.Email.Trim().ToLower() == newEmail.Trim().ToLower() && 
                !custEmail.IsDeleted).Any())
                .Any();
            if (!isEmailExist)
                isEmailExist = pendingEmails.Where(arg => arg.Email.Trim().ToLower() == newEmail.Trim().ToLower()
                && !arg.IsDeleted).Any();
            return isEmailExist;
        }
        #endregion

        #region API Callers

        /// <summary>
        /// Sends the new emails to server
        /// </summary>
        /// <returns>Awaitable Task</returns>
        private async Task SendNewFacilityEmails()
        {
            // GetNewEmails always returns an array, so this check just means no request is made
            // when nothing new is staged.
            var emailList = GetNewEmails();
            if (emailList?.Length == 0)
                return;
            AddEmailAddressTask sendFacilityEmailTask = new AddEmailAddressTask();
            sendFacilityEmailTask.ActivityCode = "AddFacilityEmail";
            sendFacilityEmailTask.facilityCode = DetailGeneral.DestinationId;
            sendFacilityEmailTask.facilityName = DetailGeneral.DestinationName;
            sendFacilityEmailTask.emailIDs = emailList;
            _webServiceCallingInfomationProvider.FillTaskDefinition<AddEmailAddressTask>(ref sendFacilityEmailTask);
            var sendFacilityEmailTaskResult =
                await TaskManager.Current.TryExecuteOnline<BEResult>(sendFacilityEmailTask);
            // When the session has expired, auto-login is triggered and nothing is marked as sent
            // before returning.
            if (SessionHelper.SessionExpiryValidator(sendFacilityEmailTaskResult))
            {
                Logger.Current.LogInfo("Autologin from SendNewFacilityEmails");
                HandleSessionExpiry(true);
                return;
            }
            // HandleResult takes a success callback and a failure callback. Only on success are
            // the stored entries flagged WasSent and pendingEmails cleared. On failure the
            // additions stay staged and the failure is only logged.
            HandleResult(sendFacilityEmailTaskResult, () =>
            {
                SaveAddStatusInRepo(emailList);
                Logger.Current.LogInfo($"Successfully added new emails to facility {DetailGeneral.DestinationId}");
            }, () =>
            {
                Logger.Current.LogError($"Error occurred while adding new facility emails:{sendFacilityEmailTaskResult.Result}:{sendFacilityEmailTaskResult.ResultMessage}");

            });
        }

        /// <summary>
        /// Gets the pending emails that are new and not deleted
        /// </summary>
        /// <returns>Trimmed, lower-cased email addresses</returns>
        private string[] GetNewEmails()
        {
            // Collects only staged, non-deleted entries with the placeholder id. They are
            // normalised here the same way SaveAddStatusInRepo normalises stored addresses, so the
            // two comparisons line up.
            var emailList
                = new List<string>();
            foreach (var newEmail in pendingEmails)
            {
                if (!newEmail.IsDeleted && newEmail.FacilityEmailId == DEFAULT_FACILITY_EMAIL_ID)
                {
                    emailList.Add(newEmail.Email?.Trim().ToLower());
                }
            }
            return emailList.ToArray();
        }

        /// <summary>
        /// Sets WasSent on stored entries whose trimmed, lower-cased address is in the sent list,
        /// then saves the record. Staged additions exist only in pendingEmails, so only entries
        /// already present in the stored record can be flagged. pendingEmails is cleared whether or
        /// not a stored record exists.
        /// </summary>
        private void SaveAddStatusInRepo(string[] emailList)
        {
            var facilityEmails = FindFacilityEmail(DetailGeneral.DestinationId);
            if (facilityEmails != null)
            {
                if (facilityEmails.FacilityEmails?.Count > 0)
                {
                    foreach (var updatedEmail in facilityEmails.FacilityEmails.Where(arg => emailList.Contains(arg.Email?.Trim().ToLower())).ToList())
                    {
                        updatedEmail.WasSent = true;
                    }
                    _addEmailRepository.Update(facilityEmails);
                }

            }
            pendingEmails.Clear();
        }

        /// <summary>
        /// Sends the deleted emails to server
        /// </summary>
        /// <returns>Awaitable Task</returns>
        private async Task SendDeleteFacilityEmails()
        {
            // Only ids the server assigned are sent. A staged addition removed before submit never
            // enters pendingDeletion, because DeleteEmail handles that case separately.
            var facilityEmailIds = GetDeletionEmailsForFacility(DetailGeneral.DestinationId);
            if (facilityEmailIds?.Length == 0)
                return;
            DeleteEmailAddressTask sendDeleteEmailTask = new DeleteEmailAddressTask();
            sendDeleteEmailTask.ActivityCode = "DeleteFacilityEmail";
            sendDeleteEmailTask.facilityEmailIds = facilityEmailIds;
            _webServiceCallingInfomationProvider.FillTaskDefinition<DeleteEmailAddressTask>(ref sendDeleteEmailTask);
            var sendDeleteEmailTaskResult =
                await TaskManager.Current.TryExecuteOnline<BEResult>(sendDeleteEmailTask);
            if (SessionHelper.SessionExpiryValidator(sendDeleteEmailTaskResult))
            {
                Logger.Current.LogInfo("Autologin from SendDeleteFacilityEmails");
                HandleSessionExpiry(true);
                return;
            }
            // On success, the stored entries with these ids are flagged deleted and
            // pendingDeletion is cleared. On failure they stay staged and the error is logged.
            HandleResult(sendDeleteEmailTaskResult, () =>
            {
                SaveDeletionStatusInRepo(facilityEmailIds);
                Logger.Current.LogInfo("Successfully deleted emails.");
            }, () =>
            {
                Logger.Current.LogError($"Error occurred while deleting facility emails:{sendDeleteEmailTaskResult.Result}:{sendDeleteEmailTaskResult.ResultMessage}");

            });
        }

        /// <summary>
        /// Gets the ids of the pending deletions that are known to the server
        /// </summary>
        /// <returns>Facility email ids</returns>
        private int[] GetDeletionEmailsForFacility(string facilityCode)
        {
            var deleteEmailList
                = new List<int>();
            foreach (var deleteEmail in pendingDeletion)
            {
                if (deleteEmail.FacilityEmailId != DEFAULT_FACILITY_EMAIL_ID)
                {
                    deleteEmailList.Add(deleteEmail.FacilityEmailId);
                }
            }
            return deleteEmailList.ToArray();
        }

        /// <summary>
        /// Flags stored entries whose id appears in the list as deleted, then saves the record.
        /// pendingDeletion is cleared even when no stored record is found.
        /// </summary>
        private void SaveDeletionStatusInRepo(int[] facilityEmailIds)
        {
            var facilityEmails = FindFacilityEmail(DetailGeneral.DestinationId);
            if (facilityEmails != null)
            {
                if (facilityEmails.FacilityEmails?.Count > 0)
                {
                    foreach (var deletedEmail in facilityEmails.FacilityEmails
                        .Where(arg => facilityEmailIds.Contains(arg.FacilityEmailId)).ToList())
                    {
                        deletedEmail.IsDeleted = true;
                    }
                    _addEmailRepository.Update(facilityEmails);
                }
            }
            pendingDeletion.Clear();
        }

        /// <summary>
        /// Retrieves emails related to facility
        /// </summary>
        /// <returns>Awaitable Task</returns>
        public async Task RetrieveFacilityEmails()
        {
            List<CustomerEmail> customerEmailsWS = new List<CustomerEmail>();
            // A failed fetch yields an empty list, which is still merged. A stored record that
            // already has entries is left unchanged, but a record with no entries is overwritten
            // with the empty list.
            customerEmailsWS = await FetchEmailsForFacility();
            CleanupCustomerEmails(customerEmailsWS);
            // Refreshes the display from the merged store, so the staged lists are applied on top
            // of the server's current state.
            UpdateEmailList(GetEmailsForUI());
        }

        /// <summary>
        /// Merges the server list into the locally cached record for the destination facility. The
        /// server's spelling and id win for every cached entry with the same normalised address,
        /// and those entries are undeleted. Addresses only the server knows are appended. With no
        /// cached entries, the server list is stored in the existing record or a new one, even when
        /// it is empty.
        /// </summary>
        private void CleanupCustomerEmails(List<CustomerEmail> customerEmailsWS)
        {
            var facilityEmails = FindFacilityEmail(DetailGeneral.DestinationId);
            if (facilityEmails != null && facilityEmails.FacilityEmails?.Count > 0)
            {
                foreach (var wsEmail in customerEmailsWS)
                {
                    // The overwrite below runs only when at least one non-deleted stored entry
                    // matches. If the only matches are deleted entries, the server entry is
                    // appended beside them as a new entry.
                    var dbEmails = facilityEmails.FacilityEmails
                        .Where(x => x.Email?.Trim().ToLower() == wsEmail.Email?.Trim().ToLower() && !x.IsDeleted).ToList();
                    if (dbEmails != null && dbEmails.Count > 0)
                    {
                        foreach (var dbEmail in facilityEmails.FacilityEmails)
                            if (dbEmail.Email.Trim().ToLower() == wsEmail.Email.Trim().ToLower())
                            {
                                dbEmail.Email = wsEmail.Email;
                                dbEmail.FacilityEmailId = wsEmail.FacilityEmailId;
                                dbEmail.IsDeleted = false;
                            }
                    }
                    else // Take the ones that only exist in ws call
                    {
                        facilityEmails.FacilityEmails.Add(wsEmail);
                    }
                    // The record is saved after each server entry is merged, not once at the end.
                    _addEmailRepository.Update(facilityEmails);
                }
            }
            else if (facilityEmails != null)
            {
                facilityEmails.FacilityEmails = customerEmailsWS;
                _addEmailRepository.Update(facilityEmails);
            }
            else // First time downloading this info
            {
                var facilityCustomerEmail = new BeFacilityEmail()
                {
                    FacilityCode = DetailGeneral.DestinationId,
                    FacilityEmails = customerEmailsWS
                };

                _addEmailRepository.Add(facilityCustomerEmail);
            }
        }

        private List<CustomerEmail> GetEmailsForUI()
        {
            List<CustomerEmail> customerEmails = new List<CustomerEmail>();

            var facilityEmails = FindFacilityEmail(DetailGeneral.DestinationId);
            if (facilityEmails != null)
            {
                if (facilityEmails.FacilityEmails?.Count > 0)
                {
                    customerEmails = customerEmails.Concat(facilityEmails.FacilityEmails).ToList();
                }
            }
            if (pendingEmails?.Count > 0)
            {
                customerEmails = customerEmails.Concat(pendingEmails).ToList();
            }
            // Filtering on IsDeleted also hides an entry DeleteEmail has just flagged, when that
            // entry is the same object as one in the stored list.
            customerEmails = customerEmails.Where(custEmail => !custEmail.IsDeleted).ToList();

            //Remove the already removed ones in this screen
            var removedEmails = new List<CustomerEmail>();
            foreach (var cEmail in pendingDeletion)
            {
                // Find returns only the first match, so each staged deletion removes one displayed
                // entry.
                var foundEmail
                    = customerEmails.Find(obj => obj.Email?.Trim()?.ToLower() == cEmail.Email?.Trim()?.ToLower());
                if (foundEmail != null)
                    removedEmails.Add(foundEmail);
            }
            if (removedEmails?.Count > 0)
            {
                // Every removed object was taken from customerEmails itself, so Except drops it
                // even under reference equality.
                customerEmails = customerEmails.Except(removedEmails).ToList();
            }
            return customerEmails;
        }

        /// <summary>
        /// Resets the height to 0, replaces the collection, and then sets the height to rows × 40 +
        /// 10. For example, three emails give 130. IsEmailListNotEmpty becomes true only when at
        /// least one row exists.
        /// </summary>
        private void UpdateEmailList(List<CustomerEmail> emails)
        {
            LstEmailHeight = 0;
            CustomerEmailList = new ObservableCollection<CustomerEmail>(emails);
            OnPropertyChanged(nameof(CustomerEmailList));
            LstEmailHeight = (CustomerEmailList.Count * EMAIL_LIST_VIEW_CELL_HEIGHT) + 10;
            IsEmailListNotEmpty = CustomerEmailList?.Count == 0 ? false : true;
        }

        /// <summary>
        /// Runs the request under the loading indicator. A Result of 0 counts as success; any other
        /// result returns an empty list.
        /// </summary>
        private async Task<List<CustomerEmail>> FetchEmailsForFacility()
        {
            List<CustomerEmail> customerEmails = new List<CustomerEmail>();
            using (StartLoading(AppResources.LoadingMessage))
            {
                var getFacilityEmails = new GetEmailAddressTask()
                {
                    ExternalMoveId = DetailGeneral.ExternalMoveId,
                    facilityID = DetailGeneral.DestinationId
                };
                _webServiceCallingInfomationProvider.FillTaskDefinition<GetEmailAddressTask>(ref getFacilityEmails);
                var emailListResult =
                    await TaskManager.Current.ExecuteTaskAsync<BEEmailAddressList>(getFacilityEmails);
                if (emailListResult.Result == 0)
                {
                    BEFacilityEmailId[] beFacilityEmails = emailListResult.BEFacilityEmailList;
                    customerEmails = GetCustomerEmailsForFacility(DetailGeneral.DestinationId, beFacilityEmails);
                }
            }
            return customerEmails;
        }

        /// <summary>
        /// Converts each server item into a non-deleted CustomerEmail that keeps the server's id
        /// and spelling.
        /// </summary>
        private List<CustomerEmail> GetCustomerEmailsForFacility(string facilityCode, BEFacilityEmailId[] emails)
        {
            var customerEmailsList = new List<CustomerEmail>();

            foreach (var email in emails)
            {
                customerEmailsList.Add(new CustomerEmail()
                {
                    Email = email.Email,
                    FacilityEmailId = email.FacilityEmailId,
                    IsDeleted = false
                });
            }
            return customerEmailsList;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Loads every stored record and returns the first one with the given facility code, or
        /// null when there is none.
        /// </summary>
        private BeFacilityEmail FindFacilityEmail(string facilityCode)
        {
            var emailDetail = _addEmailRepository.GetAll()
                .Where(x => x.FacilityCode == facilityCode).ToList();
            if (emailDetail != null && emailDetail.Count > 0)
            {
                return emailDetail.First();
            }
            return null;
        }
        #endregion

        #region Button Action

        public ICommand OnAddEmailButton
        {
            get
            {
                return CreateCommand(async () =>
                {
                    if (string.IsNullOrEmpty(NewEmail))
                    {
                        await ShowOkAlert(AppResources.error, AppResources.email_empty_error);
                        return;
                    }
                    bool isExists = false;
                    foreach (var email in NewEmail.Split(','))
                    {
                        if (!string.IsNullOrEmpty(email))
                        {
                            if (!CodeUtils.IsValidEmailAddress(email.Trim()))
                            {
                                await ShowOkAlert(AppResources.error, AppResources.valid_email_error);
                                NewEmail = string.Empty;
                                return;
                            }
                            if (CheckEmailExist(email))
                            {
                                isExists = true;
                            }
                            else
                                pendingEmails.Add(new CustomerEmail() { Email = email.Trim(), FacilityEmailId = DEFAULT_FACILITY_EMAIL_ID, IsDeleted = false });
                        }
                    }
                    if (isExists)
                    {
                        await ShowOkAlert(AppResources.error, AppResources.email_exist_error);
                    }
                    NewEmail = string.Empty;
                    UpdateEmailList(GetEmailsForUI());
                });
            }
        }

        public ICommand DeleteEmail
        {
            get
            {
                // Asks for confirmation first. A staged addition (id -1) is removed from
                // pendingEmails by matching its trimmed, lower-cased address. A server-known entry
                // is flagged and staged for deletion on submit.
                return CreateCommand<CustomerEmail>(async (custDetail) =>
                {
                    if (await ShowYesNoAlert(AppResources.delete_email, AppResources.dialog_confirmation_delete_email))
                    {
                        if (custDetail.FacilityEmailId == DEFAULT_FACILITY_EMAIL_ID)
                        {
                            var removeIndex = pendingEmails.FindIndex(obj => obj.Email.Trim().ToLower() == custDetail.Email.Trim().ToLower());
                            pendingEmails.RemoveAt(removeIndex);
                            _logger.LogInfo($"pendingEmails count : {pendingEmails.Count}");
                        }
                        else
                        {
                            // Nothing is sent yet. GetEmailsForUI hides the row by matching
                            // pendingDeletion addresses, and the stored record changes only after
                            // a successful delete call.
                            custDetail.IsDeleted = true;
                            pendingDeletion.Add(custDetail);
                        }
                        UpdateEmailList(GetEmailsForUI());
                    }
                });
            }
        }

        public ICommand OnCancelButton
        {
            get
            {
                // Drops both staged lists without sending anything. The stored record keeps
                // whatever was merged from the server in OnPushed.
                return CreateCommand(() =>
                {
                    pendingEmails.Clear();
                    pendingEmails = null;
                    pendingDeletion.Clear();
                    pendingDeletion = null;
                    _navigator.PopPopUpPageAsync();
                });
            }
        }

        public ICommand OnSubmitButton
        {
            get
            {
                // The move's SendCustomerPODCopy flag is saved before any network call, so it
                // persists even if both sends fail. Deletions run before additions. If the session
                // expired during the delete call, only that call stops and the add call still
                // runs. The popup closes regardless of either result.
                return CreateCommand(async () =>
                {
                    DetailGeneral.SendCustomerPODCopy = true;
                    _readMove.UpdateMove(DetailGeneral);
                    using (StartLoading(AppResources.LoadingMessage))
                    {
                        await SendDeleteFacilityEmails();
                        await SendNewFacilityEmails();
                    }
                    _navigator.PopPopUpPageAsync();
                });
            }
        }
        #endregion
    }
}

/*
 * Shows the moves that GetMoveList returns for "E" and reloads them in three cases: when the
 * screen appears, when TaskManager raises RefreshMove, and when UpdateUI runs it on the main
 * thread. ShowErrorMoves reads userData, so OnAppearing must load it first. Tapping a move opens
 * its detail screen.
 */
using System;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Xamarin.Forms;

// ErrorMovesViewModel

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
	public class ErrorMovesViewModel : CustomViewModelBase
	{
		#region Constructors
		public ErrorMovesViewModel(INavigator navigator, IReadMove readMove) {
			_navigator = navigator;
			_readMove = readMove;
		}
		#endregion


		#region Properties

		public ObservableRangeCollection<BEMoveDetail> ErrorMovesList
		{
			get;
		} = new ObservableRangeCollection<BEMoveDetail>();
		#endregion

		#region Life cycle
		public override void OnPushed()
		{
			base.OnPushed();

		}

		public override void OnAppearing()
		{


			base.OnAppearing();
			// Must be loaded before ShowErrorMoves, which reads IsROUser from it for every row.
			userData = _userRepository.FindByKey("UserName");
			// Paired with the unsubscribe in OnDisappearing so a hidden screen stops reloading on
			// refresh events.
			TaskManager.Current.RefreshMove += Current_RefreshMove;


			ShowErrorMoves();

		}

		protected override void UpdateUI()
		{
			_logger.LogInfo("ErrorMoves :: UpdateUI");

			Device.BeginInvokeOnMainThread(() => {
				ShowErrorMoves();

			});
		}


		void ShowErrorMoves()
		{
			using (StartLoading(AppResources.LoadingMessage))
			{
				// Swaps in the fresh result instead of appending to it, so repeated refreshes do
				// not stack rows.
				ErrorMovesList.ReplaceRange(_readMove.GetMoveList("E"));
				foreach(var list in ErrorMovesList)
				{
					// Exactly one date field is visible per row: the RO date for RO users, the TRK
					// date for everyone else.
					list.IsRODateVisible = userData.IsROUser;
					list.IsTRKDateVisible = !userData.IsROUser;
					list.MoveBackground = "#ffffff";
				}
			}
			// Raised after each reload so bindings re-read LastUpdated.
			OnPropertyChanged(nameof(LastUpdated));
		}
		public override void OnDisappearing()
		{
			TaskManager.Current.RefreshMove -= Current_RefreshMove;

		}
		#endregion


		#region Methods

		public string LastUpdated
		{
			get
			{
				var _lastUpdated = _persistentStorageManager.ReadValue<string>("LastUpdate");
				// With nothing stored, the current time is used, formatted as month abbreviation,
				// day, hour and minute; this also keeps the Substring calls below from failing on
				// an empty string.
				var _auxLastUpdated = string.IsNullOrEmpty(_lastUpdated)?
				 DateTime.Now.ToString("MMM dd, HH:mm"):_lastUpdated;
				// Upper-cases only the first character, e.g. "abc" becomes "Abc".
				return $"{_auxLastUpdated.Substring(0, 1).ToUpper()}{_auxLastUpdated.Substring(1)}";
			}
		}

		#endregion

		#region Commands

		public ICommand ShowDetailCommand
		{
			get
			{
				// Each read builds a new command; the tapped move becomes DetailGeneral of the
				// pushed MoveDetailViewModel.
				return CreateCommand<BEMoveDetail>(async (detail) => {
					await _navigator.PushAsync<MoveDetailViewModel>(vm => vm.DetailGeneral = detail);
			});
		}
		}
		#endregion
    }
}

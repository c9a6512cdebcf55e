/*
 * Lets the user tick document types in a modal and hands the result back through the FillDocTypes
 * callback. The caller fills DocumentTypeList and sets FillDocTypes before pushing. Accept passes
 * only the ticked items; Cancel clears the list and passes it empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

// SelectDocTypesViewModel


namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel
{
	public class SelectDocTypesViewModel : CustomViewModelBase
	{
		#region Declarations
		private readonly INavigator _navigator;
		IList<CheckItem> _documentTypeList = new List<CheckItem>();
		#endregion

		#region Events
		/// <summary>
		/// Must be assigned before either command runs, since both call it without a null check.
		/// </summary>
		public Action<IList<CheckItem>> FillDocTypes;
		public Func<IList<string>,IList<string>> RetornarValores;
		#endregion

		#region Constructors
		public SelectDocTypesViewModel( INavigator navigator)
		{
			_navigator = navigator;
		}
		#endregion

		#region Properties
		public IList<CheckItem> DocumentTypeList
		{
			get { return _documentTypeList; }
			set
			{
				SetProperty(ref _documentTypeList, value);
			}
		}
		#endregion

		#region Life cycle
		public override void OnPushed()
		{
			GeofenceTallaVio.isValidScreen = false;
			// Raised so the view picks up a list that was assigned before the push.
			this.OnPropertyChanged("DocumentTypeList");
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
		}
		#endregion

		#region Commands

		public ICommand AcceptCommand
		{
			get
			{
				return CreateCommand(async () =>
				{
					// Copied before the modal closes, so later changes to the list do not alter
					// what FillDocTypes receives.
					var docsSeleccionados = _documentTypeList.Where(x => x.IsSelected).ToList();
					await _navigator.PopModalAsync();
					_appseeService.RecordScreenAction("ACCEPT_SELECTDOC_ACTION");
					FillDocTypes(docsSeleccionados);
				});
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return CreateCommand(async () =>
				{
					// Empties the list itself, so FillDocTypes receives an empty list and
					// DocumentTypeList is left empty too.
					_documentTypeList.Clear();
					await _navigator.PopModalAsync();
					_appseeService.RecordScreenAction("CANCEL_SELECTDOC_ACTION");
					FillDocTypes(_documentTypeList);
				});
			}
		}
		#endregion
    }
}

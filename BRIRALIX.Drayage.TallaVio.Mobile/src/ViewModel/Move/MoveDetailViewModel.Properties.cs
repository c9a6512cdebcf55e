/*
 * Holds the bindable state of the move detail screen: the move values shown, the expand state of
 * each section, and edit-mode flags for the bill of lading, container, chassis, empty container,
 * weight, seal and temperature fields. Almost every property writes a private field through
 * SetProperty, which gives the bound view its change notifications. The few plain auto properties
 * never notify. The two formatted size/type labels are computed on each read and are refreshed by
 * the setters of their type and size. CleanLabels clears display and edit state between moves, and
 * SendTaskFinishMoveDetail sends the finish-move task for the move in DetailGeneral.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Plugin.Settings;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.OrderMoves;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDocument;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Model;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;

#endregion

namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    public partial class MoveDetailViewModel : RefreshMovesViewModel
	{
		#region Properties

	
		/// <summary>
		/// EmptyContainerNumber, Weight, SealNumber and BillOfLading hold the entered text.
		/// CleanLabels sets all four to empty, and their visibility and editable flags are kept in
		/// the Edit Mode regions further down.
		/// </summary>
		private string _emptyContainerNumber;
		public string EmptyContainerNumber
		{
			get { return _emptyContainerNumber; }
			set { SetProperty(ref _emptyContainerNumber, value); }
		}
		/// <summary>
		/// Weight is kept as the text entered, with no numeric parsing or range check in this view
		/// model.
		/// </summary>
		private string _weight;
		public string Weight
		{
			get { return _weight; }
			set
			{
				SetProperty(ref _weight, value);
			}
		}
		private string _sealNumber;
		public string SealNumber
		{
			get { return _sealNumber; }
			set
			{
				SetProperty(ref _sealNumber, value);
			}
		}
		private string _billOfLading;
		public string BillOfLading
		{
			get { return _billOfLading; }
			set
			{
				SetProperty(ref _billOfLading, value);
			}
		}
		private string _originInfo;
		public string OriginInfo
		{
			get { return _originInfo; }
			// Unlike most setters here, this one passes the property name as a literal string. If
			// OriginInfo is renamed, this string must be renamed too, or the notification will
			// carry the old name.
			set { SetProperty(ref _originInfo, value, "OriginInfo"); }
		}
		private string _destinationInfo;
		public string DestinationInfo
		{
			get { return _destinationInfo; }
			// Same literal-name pattern as OriginInfo. A rename must update the string
			// "DestinationInfo" as well.
			set { SetProperty(ref _destinationInfo, value, "DestinationInfo"); }
		}
		/// <summary>
		/// Both geofence labels are reset to "" by CleanLabels, so a move that never sets them
		/// shows them blank rather than showing the values from the previous move.
		/// </summary>
		private string _lblOriginGeofence;
		public string LblOriginGeofence
		{
			get { return _lblOriginGeofence; }
			set { SetProperty(ref _lblOriginGeofence, value); }
		}
		private string _lblDestinationGeofence;
		public string LblDestinationGeofence
		{
			get { return _lblDestinationGeofence; }
			set { SetProperty(ref _lblDestinationGeofence, value); }
		}
		/// <summary>
		/// CleanLabels does not reset HasTemperature or HasEmptyContainer, so each one keeps its
		/// last value until it is set again for the next move.
		/// </summary>
		private bool _hasTemperature;
		public bool HasTemperature
		{
			get { return _hasTemperature; }
			set { SetProperty(ref _hasTemperature, value); }
		}
		private bool _hasEmptyContainer;
		public bool HasEmptyContainer
		{
			get { return _hasEmptyContainer; }
			set { SetProperty(ref _hasEmptyContainer, value); }
		}
		/// <summary>
		/// EquipmentRequested, EquipmentType and EquipmentSize are plain display text and are
		/// cleared by CleanLabels. They are separate from the container and chassis type/size
		/// fields that feed the formatted labels.
		/// </summary>
		private string _equipmentRequested;
		public string EquipmentRequested
		{
			get { return _equipmentRequested; }
			set { SetProperty(ref _equipmentRequested, value); }
		}
		/// <summary>
		/// Held as an int rather than a bool.
		/// </summary>
		private int _enableParkingLoc;
		/// <summary>
		/// Nothing here limits the stored value to 0 or 1; any int is accepted and notified.
		/// </summary>
		public int EnableParkingLoc
		{
			get { return _enableParkingLoc; }
			set { SetProperty(ref _enableParkingLoc, value); }
		}
		/// <summary>
		/// Held as an int rather than a bool.
		/// </summary>
		private int _isWeightVisible;
		public int IsWeightVisible
		{
			get { return _isWeightVisible; }
			set { SetProperty(ref _isWeightVisible, value); }
		}
		private string _equipmentType;
		public string EquipmentType
		{
			get { return _equipmentType; }
			set { SetProperty(ref _equipmentType, value); }
		}
		private string _equipmentSize;
		public string EquipmentSize
		{
			get { return _equipmentSize; }
			set { SetProperty(ref _equipmentSize, value); }
		}
		private string _pickupNote;
		public string PickupNote
		{
			get { return _pickupNote; }
			set { SetProperty(ref _pickupNote, value); }
		}
		/// <summary>
		/// CleanLabels clears both port detention labels along with the pickup note.
		/// </summary>
		private string _lblOriginPortDetention;
		public string LblOriginPortDetention
		{
			get { return _lblOriginPortDetention; }
			set { SetProperty(ref _lblOriginPortDetention, value); }
		}
		private string _lblDestinationPortDetention;
		public string LblDestinationPortDetention
		{
			get { return _lblDestinationPortDetention; }
			set { SetProperty(ref _lblDestinationPortDetention, value); }
		}
		/// <summary>
		/// These backing fields use expression-bodied accessors and no underscore prefix, but they
		/// notify exactly like the others. CleanLabels clears the two appointment dates but not the
		/// two visibility flags.
		/// </summary>
		private bool shouldPickUpDeliveryDateVisible;

		public bool ShouldPickUpDeliveryDateVisible
		{
			get => shouldPickUpDeliveryDateVisible;
			set => SetProperty(ref shouldPickUpDeliveryDateVisible, value);
		}

		private bool shouldAppointmentDateVisible;

		public bool ShouldAppointmentDateVisible
		{
			get => shouldAppointmentDateVisible;
			set => SetProperty(ref shouldAppointmentDateVisible, value);
		}

		private string pickUpAppointmentDate;

		public string PickUpAppointmentDate
		{
			get => pickUpAppointmentDate;
			set => SetProperty(ref pickUpAppointmentDate, value);
		}

		private string deliveryAppointmentDate;

		public string DeliveryAppointmentDate
		{
			get => deliveryAppointmentDate;
			set => SetProperty(ref deliveryAppointmentDate, value);
		}
		/// <summary>
		/// The button, warning and error flags from here to IsErrorState are not touched by
		/// CleanLabels. They keep their values across moves unless they are set explicitly.
		/// </summary>
		private bool _isStartButtonVisible;
		public bool IsStartButtonVisible
		{
			get { return _isStartButtonVisible; }
			set { SetProperty(ref _isStartButtonVisible, value); }
		}
		private bool _addEquipmentButtonVisible;
		public bool AddEquipmentButtonVisible
		{
			get { return _addEquipmentButtonVisible; }
			set { SetProperty(ref _addEquipmentButtonVisible, value); }
		}
		private bool _isSealWarningMessageShown;
		public bool IsSealWarningMessageShown
		{
			get { return _isSealWarningMessageShown; }
			set { SetProperty(ref _isSealWarningMessageShown, value); }
		}
		private bool _updateRailBillingButtonVisible;
		public bool UpdateRailBillingButtonVisible

		{
			get { return _updateRailBillingButtonVisible; }
			set { SetProperty(ref _updateRailBillingButtonVisible, value); }
		}

		private bool _isErrorState;
		public bool IsErrorState
		{
			get { return _isErrorState; }
			set { SetProperty(ref _isErrorState, value); }
		}

		/// <summary>
		/// A plain auto property. Changing it raises no notification, so a bound view does not see
		/// later changes.
		/// </summary>
		public Entity.Constant.ViewConstants.PopupPageType EquipmentPopupType { get; set; }
		private bool _isEquipmentSizeVisible;
		public bool IsEquipmentSizeVisible
		{
			get
			{
				return _isEquipmentSizeVisible;
			}
			set
			{
				SetProperty(ref _isEquipmentSizeVisible, value);
			}
		}
		private bool _executeOnGoingMoveTransition;
		public bool ExecuteOnGoingMoveTransition
		{
			get { return _executeOnGoingMoveTransition; }
			set { SetProperty(ref _executeOnGoingMoveTransition, value); }
		}
		/// <summary>
		/// The move detail that the stop and finish calls work on; it is separate from
		/// DetailGeneral, which the finish call reads.
		/// </summary>
		private BEMoveDetail NewMoveDetail { get; set; }
		/// <summary>
		/// Private and non-notifying, so it is internal view-model state rather than a value the
		/// view binds to.
		/// </summary>
		private bool ProcessStartNewMove { get; set; }
		#endregion

		#region Expander properties

		/// <summary>
		/// Each section (general, notes, purchase order, equipment, events, document status) has an
		/// expanded flag, an ImageSource for its indicator and a list-visible flag. Setting one of
		/// these never changes the others, so code that toggles a section must set all three
		/// itself.
		/// </summary>
		private bool _isGeneralExpanded;
		public bool IsGeneralExpanded
		{
			get { return _isGeneralExpanded; }
			set { SetProperty(ref _isGeneralExpanded, value); }
		}

		private ImageSource _generalImageSource;
		public ImageSource GeneralImageSource
		{
			get { return _generalImageSource; }
			set { SetProperty(ref _generalImageSource, value); }
		}

		private bool _isGeneralListVisible;
		public bool IsGeneralListVisible
		{
			get { return _isGeneralListVisible; }
			set { SetProperty(ref _isGeneralListVisible, value); }
		}

		private bool _isNotesExpanded;
		public bool IsNotesExpanded
		{
			get { return _isNotesExpanded; }
			set { SetProperty(ref _isNotesExpanded, value); }
		}

		private ImageSource _notesImageSource;
		public ImageSource NotesImageSource
		{
			get { return _notesImageSource; }
			set { SetProperty(ref _notesImageSource, value); }
		}

		private bool _isNotesListVisible;
		public bool IsNotesListVisible
		{
			get { return _isNotesListVisible; }
			set { SetProperty(ref _isNotesListVisible, value); }
		}

		private bool _isPurchaseOrderExpanded;
		public bool IsPurchaseOrderExpanded
		{
			get { return _isPurchaseOrderExpanded; }
			set { SetProperty(ref _isPurchaseOrderExpanded, value); }
		}

		private ImageSource _purchaseOrderImageSource;
		public ImageSource PurchaseOrderImageSource
		{
			get { return _purchaseOrderImageSource; }
			set { SetProperty(ref _purchaseOrderImageSource, value); }
		}

		private bool _isPurchaseOrderListVisible;
		public bool IsPurchaseOrderListVisible
		{
			get { return _isPurchaseOrderListVisible; }
			set { SetProperty(ref _isPurchaseOrderListVisible, value); }
		}

		private bool _isEquipmentExpanded;
		public bool IsEquipmentExpanded
		{
			get { return _isEquipmentExpanded; }
			set { SetProperty(ref _isEquipmentExpanded, value); }
		}

		private ImageSource _equipmentImageSource;
		public ImageSource EquipmentImageSource
		{
			get { return _equipmentImageSource; }
			set { SetProperty(ref _equipmentImageSource, value); }
		}

		private bool _isEquipmentListVisible;
		public bool IsEquipmentListVisible
		{
			get { return _isEquipmentListVisible; }
			set { SetProperty(ref _isEquipmentListVisible, value); }
		}

		private bool _isEventsExpanded;
		public bool IsEventsExpanded
		{
			get { return _isEventsExpanded; }
			set { SetProperty(ref _isEventsExpanded, value); }
		}

		private ImageSource _eventsImageSource;
		public ImageSource EventsImageSource
		{
			get { return _eventsImageSource; }
			set { SetProperty(ref _eventsImageSource, value); }
		}

		private bool _isEventsListVisible;
		public bool IsEventsListVisible
		{
			get { return _isEventsListVisible; }
			set { SetProperty(ref _isEventsListVisible, value); }
		}

		/// <summary>
		/// IsNotesArrowVisible and IsUnreadNotesVisible are independent of the notes expand state;
		/// setting the expand state changes neither of them.
		/// </summary>
		private bool _isNotesArrowVisible;
		public bool IsNotesArrowVisible
		{
			get { return _isNotesArrowVisible; }
			set { SetProperty(ref _isNotesArrowVisible, value); }
		}

		private bool _isUnreadNotesVisible;
		public bool IsUnreadNotesVisible
		{
			get
			{
				return _isUnreadNotesVisible;
			}
			set
			{
				SetProperty(ref _isUnreadNotesVisible, value);
			}
		}

		private bool _isDocumentStatusExpanded;
		public bool IsDocumentStatusExpanded
		{
			get { return _isDocumentStatusExpanded; }
			set { SetProperty(ref _isDocumentStatusExpanded, value); }
		}
		private ImageSource _documentStatusImageSource;
		public ImageSource DocumentStatusImageSource
		{
			get { return _documentStatusImageSource; }
			set { SetProperty(ref _documentStatusImageSource, value); }
		}
		/// <summary>
		/// Shares its backing field with the document status section and is named differently from
		/// that field.
		/// </summary>
		public bool ShowDocumentStatusView
		{
			get
			{
				return _isDocumentStatusViewVisible;
			}
			set
			{
				SetProperty(ref _isDocumentStatusViewVisible, value);
			}
		}
		/// <summary>
		/// CleanLabels empties whichever collection this property currently holds. Assigning a new
		/// collection here replaces the instance the view is bound to and raises a change for this
		/// property.
		/// </summary>
		public ObservableCollection<DocumentScanStatus> LstRequiredDocumentStatusView
		{
			get { return _lstRequiredDocumentStatusView; }
			set { SetProperty(ref _lstRequiredDocumentStatusView, value); }
		}
		/// <summary>
		/// The height is set separately from the list, so adding or clearing items does not
		/// recompute it in this view model.
		/// </summary>
		public int LstDocumentStatusHeight
		{
			get { return _lstDocumentStatusHeight; }
			set { SetProperty(ref _lstDocumentStatusHeight, value); }
		}
		/// <summary>
		/// The backing field is _canDriverScan, so this property and that field are the same value
		/// under two names.
		/// </summary>
		public bool IsDriverScanner
		{
			get
			{
				return _canDriverScan;
			}
			set
			{
				SetProperty(ref _canDriverScan, value);
			}
		}

		#endregion

		#region Edit Mode

		/// <summary>
		/// Private auto property with no notification, read only by view-model code.
		/// </summary>
		private MoveDetailOption DetailOption { get; set; }

		#region BOL

		/// <summary>
		/// Each editable field uses four independent flags: EditVisible, LabelVisible, EntryVisible
		/// and Editable. CleanLabels resets only the EditVisible and EntryVisible flags, so
		/// LabelVisible and Editable keep their previous values between moves.
		/// </summary>
		private bool _isBOLEditVisible;
		public bool IsBOLEditVisible
		{
			get
			{
				return _isBOLEditVisible;
			}
			set
			{
				SetProperty(ref _isBOLEditVisible, value);
			}
		}

		private bool _isBOLLabelVisible;
		public bool IsBOLLabelVisible
		{
			get
			{
				return _isBOLLabelVisible;
			}
			set
			{
				SetProperty(ref _isBOLLabelVisible, value);
			}
		}

		private bool _isBOLEntryVisible;
		public bool IsBOLEntryVisible
		{
			get
			{
				return _isBOLEntryVisible;
			}
			set
			{
				SetProperty(ref _isBOLEntryVisible, value);
			}
		}

		private bool _isBOLEditable;
		public bool IsBOLEditable
		{
			get
			{
				return _isBOLEditable;
			}
			set
			{
				SetProperty(ref _isBOLEditable, value);
			}
		}

		#endregion

		#region CntrNr

		/// <summary>
		/// Same four-flag pattern as the bill of lading, applied to the container number.
		/// </summary>
		private bool _isContainerNumberEditVisible;
		public bool IsContainerNumberEditVisible
		{
			get
			{
				return _isContainerNumberEditVisible;
			}
			set
			{
				SetProperty(ref _isContainerNumberEditVisible, value);
			}
		}

		private bool _isContainerNumberLabelVisible;
		public bool IsContainerNumberLabelVisible
		{
			get
			{
				return _isContainerNumberLabelVisible;
			}
			set
			{
				SetProperty(ref _isContainerNumberLabelVisible, value);
			}
		}

		private bool _isContainerNumberEntryVisible;
		public bool IsContainerNumberEntryVisible
		{
			get
			{
				return _isContainerNumberEntryVisible;
			}
			set
			{
				SetProperty(ref _isContainerNumberEntryVisible, value);
			}
		}

		private bool _isContainerNumberEditable;
		public bool IsContainerNumberEditable
		{
			get
			{
				return _isContainerNumberEditable;
			}
			set
			{
				SetProperty(ref _isContainerNumberEditable, value);
			}
		}

		/// <summary>
		/// The container size/type display uses its own set of flags: EditVisible,
		/// SelectLabelVisible, TypeLabelVisible and SizeButtonVisible. CleanLabels resets all four
		/// for both the container and the chassis.
		/// </summary>
		private bool _isContainerSizeTypeEditVisible;
		public bool IsContainerSizeTypeEditVisible
		{
			get
			{
				return _isContainerSizeTypeEditVisible;
			}
			set
			{
				SetProperty(ref _isContainerSizeTypeEditVisible, value);
			}
		}

		private bool _isContainerSizeTypeSelectLabelVisible;
		public bool IsContainerSizeTypeSelectLabelVisible
		{
			get
			{
				return _isContainerSizeTypeSelectLabelVisible;
			}
			set
			{
				SetProperty(ref _isContainerSizeTypeSelectLabelVisible, value);
			}
		}

		private bool _isContainerTypeLabelVisible;
		public bool IsContainerTypeLabelVisible
		{
			get
			{
				return _isContainerTypeLabelVisible;
			}
			set
			{
				SetProperty(ref _isContainerTypeLabelVisible, value);
			}
		}

		private bool _isContainerSizeButtonVisible;

		public bool IsContainerSizeButtonVisible
		{
			get
			{
				return _isContainerSizeButtonVisible;
			}
			set
			{
				SetProperty(ref _isContainerSizeButtonVisible, value);
			}
		}

		private string _containerEquipmentType;
		public string ContainerEquipmentType
		{
			get
			{
				return _containerEquipmentType;
			}
			set
			{
				SetProperty(ref _containerEquipmentType, value);
				// ContainerSizeTypeFormatted has no setter of its own and is computed from type
				// and size, so each of those setters raises its change notification.
				OnPropertyChanged(nameof(ContainerSizeTypeFormatted));
			}
		}
		/// <summary>
		/// Shows the container type followed by the size/type description that EquipmentSTHelper
		/// finds in ContainerSTList for the current size and type, e.g. "DV - 40' Dry Van". When no
		/// description is found it shows the type alone.
		/// </summary>
		public string ContainerSizeTypeFormatted
		{
			get
			{
				// If the helper returns null or "", the getter returns ContainerEquipmentType
				// unchanged, which is null while the type has never been set. If the type is ""
				// but a description is found, the result begins with " - ".
				var equipmentCode = EquipmentSTHelper.GetSTDescriptionFromST(ContainerSTList, ContainerEquipmentSize, ContainerEquipmentType);
				if (!String.IsNullOrEmpty(equipmentCode))
				{
					return ContainerEquipmentType + " - " + equipmentCode;
				}
				return ContainerEquipmentType;
			}
		}
		/// <summary>
		/// Same format as ContainerSizeTypeFormatted, using the chassis list, size and type.
		/// </summary>
		public string ChassisSizeTypeFormatted
		{
			get
			{

				// Both formatted getters run the helper lookup on every read, so the lookup runs
				// again each time the view reads the label.
				var equipmentCode = EquipmentSTHelper.GetSTDescriptionFromST(ChassisSTList, ChassisEquipmentSize, ChassisEquipmentType);
				if (!String.IsNullOrEmpty(equipmentCode))
				{
					return ChassisEquipmentType + " - " + equipmentCode;
				}
				return ChassisEquipmentType;
			}
		}
		private string _containerEquipmentSize;
		public string ContainerEquipmentSize
		{
			get
			{
				return _containerEquipmentSize;
			}
			set
			{
				SetProperty(ref _containerEquipmentSize, value);
				// Because type and size both notify, setting them in either order ends with the
				// label showing the final pair. Between the two assignments, the label briefly
				// pairs the new value with the old one.
				OnPropertyChanged(nameof(ContainerSizeTypeFormatted));
			}
		}

		#endregion

		#region ChassisNumber

		/// <summary>
		/// Same four-flag pattern as the container number, applied to the chassis number.
		/// </summary>
		private bool _isChassisNumberEditVisible;
		public bool IsChassisNumberEditVisible
		{
			get
			{
				return _isChassisNumberEditVisible;
			}
			set
			{
				SetProperty(ref _isChassisNumberEditVisible, value);
			}
		}

		private bool _isChassisNumberLabelVisible;
		public bool IsChassisNumberLabelVisible
		{
			get
			{
				return _isChassisNumberLabelVisible;
			}
			set
			{
				SetProperty(ref _isChassisNumberLabelVisible, value);
			}
		}

		private bool _isChassisNumberEntryVisible;
		public bool IsChassisNumberEntryVisible
		{
			get
			{
				return _isChassisNumberEntryVisible;
			}
			set
			{
				SetProperty(ref _isChassisNumberEntryVisible, value);
			}
		}

		private bool _isChassisNumberEditable;
		public bool IsChassisNumberEditable
		{
			get
			{
				return _isChassisNumberEditable;
			}
			set
			{
				SetProperty(ref _isChassisNumberEditable, value);
			}
		}

		private bool _isChassisSizeTypeEditVisible;
		public bool IsChassisSizeTypeEditVisible
		{
			get
			{
				return _isChassisSizeTypeEditVisible;
			}
			set
			{
				SetProperty(ref _isChassisSizeTypeEditVisible, value);
			}
		}

		private bool _isChassisSizeTypeSelectLabelVisible;
		public bool IsChassisSizeTypeSelectLabelVisible
		{
			get
			{
				return _isChassisSizeTypeSelectLabelVisible;
			}
			set
			{
				SetProperty(ref _isChassisSizeTypeSelectLabelVisible, value);
			}
		}

		private bool _isChassisTypeLabelVisible;
		public bool IsChassisTypeLabelVisible
		{
			get
			{
				return _isChassisTypeLabelVisible;
			}
			set
			{
				SetProperty(ref _isChassisTypeLabelVisible, value);
			}
		}

		private bool _isChassisSizeButtonVisible;
		public bool IsChassisSizeButtonVisible
		{
			get
			{
				return _isChassisSizeButtonVisible;
			}
			set
			{
				SetProperty(ref _isChassisSizeButtonVisible, value);
			}
		}

		private string _chassisEquipmentType;
		public string ChassisEquipmentType
		{
			get
			{
				return _chassisEquipmentType;
			}
			set
			{
				SetProperty(ref _chassisEquipmentType, value);
				// Keeps ChassisSizeTypeFormatted in step with the chassis type, as the container
				// setters do.
				OnPropertyChanged(nameof(ChassisSizeTypeFormatted));
			}
		}

		private string _chassisEquipmentSize;
		public string ChassisEquipmentSize
		{
			get
			{
				return _chassisEquipmentSize;
			}
			set
			{
				SetProperty(ref _chassisEquipmentSize, value);
				// Keeps ChassisSizeTypeFormatted in step with the size, in the same way as the
				// chassis type setter.
				OnPropertyChanged(nameof(ChassisSizeTypeFormatted));
			}
		}

		#endregion

		#region EmptyCntr

		/// <summary>
		/// Same four-flag pattern, applied to the empty container number.
		/// </summary>
		private bool _isEmptyContainerEditVisible;
		public bool IsEmptyContainerEditVisible
		{
			get
			{
				return _isEmptyContainerEditVisible;
			}
			set
			{
				SetProperty(ref _isEmptyContainerEditVisible, value);
			}
		}

		private bool _isEmptyContainerLabelVisible;
		public bool IsEmptyContainerLabelVisible
		{
			get
			{
				return _isEmptyContainerLabelVisible;
			}
			set
			{
				SetProperty(ref _isEmptyContainerLabelVisible, value);
			}
		}

		private bool _isEmptyContainerEntryVisible;
		public bool IsEmptyContainerEntryVisible
		{
			get
			{
				return _isEmptyContainerEntryVisible;
			}
			set
			{
				SetProperty(ref _isEmptyContainerEntryVisible, value);
			}
		}

		private bool _isEmptyContainerEditable;
		public bool IsEmptyContainerEditable
		{
			get
			{
				return _isEmptyContainerEditable;
			}
			set
			{
				SetProperty(ref _isEmptyContainerEditable, value);
			}
		}

		#endregion

		#region Weight

		/// <summary>
		/// These bool flags control how the weight field is edited. They are separate from the int
		/// IsWeightVisible above, and CleanLabels does not reset that int.
		/// </summary>
		private bool _isWeightEditVisible;
		public bool IsWeightEditVisible
		{
			get
			{
				return _isWeightEditVisible;
			}
			set
			{
				SetProperty(ref _isWeightEditVisible, value);
			}
		}

		private bool _isWeightLabelVisible;
		public bool IsWeightLabelVisible
		{
			get
			{
				return _isWeightLabelVisible;
			}
			set
			{
				SetProperty(ref _isWeightLabelVisible, value);
			}
		}

		private bool _isWeightEntryVisible;
		public bool IsWeightEntryVisible
		{
			get
			{
				return _isWeightEntryVisible;
			}
			set
			{
				SetProperty(ref _isWeightEntryVisible, value);
			}
		}

		private bool _isWeightEditable;
		public bool IsWeightEditable
		{
			get
			{
				return _isWeightEditable;
			}
			set
			{
				SetProperty(ref _isWeightEditable, value);
			}
		}

		#endregion

		#region Seal

		/// <summary>
		/// Same four-flag pattern, applied to the seal number.
		/// </summary>
		private bool _isSealNumberEditVisible;
		public bool IsSealNumberEditVisible
		{
			get
			{
				return _isSealNumberEditVisible;
			}
			set
			{
				SetProperty(ref _isSealNumberEditVisible, value);
			}
		}

		private bool _isSealNumberLabelVisible;
		public bool IsSealNumberLabelVisible
		{
			get
			{
				return _isSealNumberLabelVisible;
			}
			set
			{
				SetProperty(ref _isSealNumberLabelVisible, value);
			}
		}

		private bool _isSealNumberEntryVisible;
		public bool IsSealNumberEntryVisible
		{
			get
			{
				return _isSealNumberEntryVisible;
			}
			set
			{
				SetProperty(ref _isSealNumberEntryVisible, value);
			}
		}

		private bool _isSealNumberEditable;
		public bool IsSealNumberEditable
		{
			get
			{
				return _isSealNumberEditable;
			}
			set
			{
				SetProperty(ref _isSealNumberEditable, value);
			}
		}
		/// <summary>
		/// Although it sits in the seal region, LockManualUpdate is not reset by CleanLabels and
		/// keeps its value across moves.
		/// </summary>
		private bool _lockManualUpdate;
		public bool LockManualUpdate
		{
			get { return _lockManualUpdate; }
			set { SetProperty(ref _lockManualUpdate, value); }
		}

		#endregion

		#region Temperature

		/// <summary>
		/// Temperature uses the usual four flags plus IsTemperatureUnitEditable below. CleanLabels
		/// does not reset that fifth flag.
		/// </summary>
		private bool _isTemperatureEditVisible;
		public bool IsTemperatureEditVisible
		{
			get
			{
				return _isTemperatureEditVisible;
			}
			set
			{
				SetProperty(ref _isTemperatureEditVisible, value);
			}
		}

		private bool _isTemperatureLabelVisible;
		public bool IsTemperatureLabelVisible
		{
			get
			{
				return _isTemperatureLabelVisible;
			}
			set
			{
				SetProperty(ref _isTemperatureLabelVisible, value);
			}
		}

		private bool _isTemperatureEntryVisible;
		public bool IsTemperatureEntryVisible
		{
			get
			{
				return _isTemperatureEntryVisible;
			}
			set
			{
				SetProperty(ref _isTemperatureEntryVisible, value);
			}
		}

		private bool _isTemperatureEditable;
		public bool IsTemperatureEditable
		{
			get
			{
				return _isTemperatureEditable;
			}
			set
			{
				SetProperty(ref _isTemperatureEditable, value);
			}
		}

		private bool _isTemperatureUnitEditable;
		public bool IsTemperatureUnitEditable
		{
			get
			{
				return _isTemperatureUnitEditable;
			}
			set
			{
				SetProperty(ref _isTemperatureUnitEditable, value);
			}
		}

		/// <summary>
		/// A plain auto property; replacing the list does not notify the view.
		/// </summary>
		public List<string> ListPickerTemperature { get; set; }

		/// <summary>
		/// The string selectedTempUnit and the Temperature object SelectedTemperatureUnit are two
		/// separate selections. Setting one does not update the other, and CleanLabels clears only
		/// the string.
		/// </summary>
		private string _selectedTempUnit;
		/// <summary>
		/// This property starts with a lowercase letter, unlike the others; bindings and code that
		/// use it must keep that spelling.
		/// </summary>
		public string selectedTempUnit
		{
			get { return _selectedTempUnit; }
			set { SetProperty(ref _selectedTempUnit, value); }
		}
		/// <summary>
		/// The temperature is kept as entered text. CleanLabels resets it to empty together with
		/// the unit string.
		/// </summary>
		private string _temperatureValue;
		public string TemperatureValue
		{
			get { return _temperatureValue; }
			set { SetProperty(ref _temperatureValue, value); }
		}
		/// <summary>
		/// A plain auto property with no change notification, so a binding to it does not update
		/// when it is set from code.
		/// </summary>
		public int SelectedIndex { get; set; }
		/// <summary>
		/// CleanLabels sets this to false as its last step, after the document status list has been
		/// emptied.
		/// </summary>
		private bool _isRefreshButtonVisible;
		public bool IsRefreshButtonVisible
		{
			get
			{
				return _isRefreshButtonVisible;
			}
			set
			{
				SetProperty(ref _isRefreshButtonVisible, value);
			}
		}

		/// <summary>
		/// Reads straight from Model.TemperatureData on every get, so the unit list is not copied
		/// into this view model.
		/// </summary>
		public IList<Temperature> TemperatureUnits { get { return Model.TemperatureData.Temperatures; } }
		/// <summary>
		/// Not cleared by CleanLabels, so the previous move's unit object stays selected until it
		/// is set again.
		/// </summary>
		private Temperature _selectedTemperatureUnit;
		public Temperature SelectedTemperatureUnit
		{
			get { return _selectedTemperatureUnit; }
			set { SetProperty(ref _selectedTemperatureUnit, value); }
		}

		#endregion

		#endregion	
		private bool _isBOLRequired;
		public bool IsBOLRequired
		{
			get { return _isBOLRequired; }
			set { SetProperty(ref _isBOLRequired, value); }
		}

		/// <summary>
		/// This list is replaced as a whole. It is separate from LstRequiredDocumentStatusView, and
		/// CleanLabels empties only that other list.
		/// </summary>
		private BEScanStatusList _currentMoveRequiredDocList;
		public BEScanStatusList CurrentMoveRequiredDocList
		{
			get { return _currentMoveRequiredDocList; }
			set { SetProperty(ref _currentMoveRequiredDocList, value); }
		}
		/// <summary>
		/// PeelPileValidation is its own flag. Setting it does not change the three peel-and-pile
		/// flags in the region below.
		/// </summary>
		private bool _peelPileValidation;
		public bool PeelPileValidation
		{
			get { return _peelPileValidation; }
			set { SetProperty(ref _peelPileValidation, value); }
		}
		private bool _isSelected;
		public bool IsSelected
		{
			get { return _isSelected; }
			set { SetProperty(ref _isSelected, value); }
		}

		#region Peel and Pile Validation Logic

		/// <summary>
		/// None of the peel-and-pile flags are reset by CleanLabels, so each one keeps its value
		/// until the next validation sets it.
		/// </summary>
		private bool _isEmptyValidationRequiredForPeelPileEquipment;
		public bool IsEmptyValidationRequiredForPeelPileEquipment
		{
			get { return _isEmptyValidationRequiredForPeelPileEquipment; }
			set { SetProperty(ref _isEmptyValidationRequiredForPeelPileEquipment, value); }
		}

		private bool _isPeelPileValidated;
		public bool IsPeelPileValidated
		{
			get { return _isPeelPileValidated; }
			set { SetProperty(ref _isPeelPileValidated, value); }
		}

		private bool _pepValidationFailed;
		public bool PepValidationFailed
		{
			get { return _pepValidationFailed; }
			set { SetProperty(ref _pepValidationFailed, value); }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Resets every label, entered value and edit/entry flag so that fields from the previously
		/// shown move do not carry over to the next one. Label fields are set to "" and entered
		/// values to string.Empty; both are the same empty string.
		/// </summary>
		private void CleanLabels()
		{
			// A chained assignment runs right to left. RouteLabelText is set first and
			// LblDestinationPortDetention last, and each setter receives the "" value of the inner
			// assignment rather than a value read back through a getter. Change notifications fire
			// in that same order.
			LblDestinationPortDetention = PickupNote = LblOriginPortDetention = TimeDepartureDest = TimeArrivalDest = TimeDepartureOrig = TimeArrivalOrig = EquipmentRequested = EquipmentSize = EquipmentType = Temperature = ChassisNumber = HazardousMaterial = PickUpAppointmentDate = DeliveryAppointmentDate = AppointmentDates = LblDestinationGeofence = LblOriginGeofence = RouteLabelText = "";
			selectedTempUnit = selPckrTemperature = TemperatureValue = BillOfLading = SealNumber = Weight = EmptyContainerNumber = ContainerNumber = string.Empty;
			// Resets every EditVisible flag and all container and chassis size/type display flags.
			// The LabelVisible and Editable flags are left as they were.
			IsEmptyContainerEditVisible = IsTemperatureEditVisible = IsSealNumberEditVisible = IsWeightEditVisible = IsChassisNumberEditVisible = IsContainerNumberEditVisible = IsBOLEditVisible = IsChassisSizeTypeSelectLabelVisible = IsChassisSizeButtonVisible = IsChassisTypeLabelVisible = IsChassisSizeTypeEditVisible = IsContainerTypeLabelVisible = IsContainerSizeButtonVisible = IsContainerSizeTypeSelectLabelVisible = IsContainerSizeTypeEditVisible = false;
			// These setters also raise the change notification for ContainerSizeTypeFormatted and
			// ChassisSizeTypeFormatted, so the formatted labels refresh together with the cleared
			// values.
			ChassisEquipmentType = ChassisEquipmentSize = ContainerEquipmentType = ContainerEquipmentSize = string.Empty;
			// With EditVisible already false, both the edit control and the entry control are
			// hidden until they are set again for the next move.
			IsEmptyContainerEntryVisible = IsTemperatureEntryVisible = IsSealNumberEntryVisible = IsWeightEntryVisible = IsChassisNumberEntryVisible = IsContainerNumberEntryVisible = IsBOLEntryVisible = false;
			// LstRequiredDocumentStatusView is cleared in place rather than replaced, so the bound
			// list stays the same instance; it must not be null when this runs.
			LstRequiredDocumentStatusView.Clear();
			// Hiding the refresh button comes after the list is emptied, so the cleared list is
			// never shown with the button still visible.
			IsRefreshButtonVisible = false;
		}

		/// <summary>
		/// Builds a ChangeMoveTask with activity code "FINBM" for the move in DetailGeneral and
		/// runs it online. The returned task is not awaited inside the using block, so the loading
		/// indicator is disposed as soon as the call is started, not when it ends.
		/// </summary>
		private Task<BEResult> SendTaskFinishMoveDetail()
		{
			// StartLoading must return an IDisposable for the using statement. The progress title
			// is taken from the localized resources.
			using (StartLoading(AppResources.ws_finish_progress_title))
			{

				ChangeMoveTask task = new ChangeMoveTask();
				// FillTaskDefinition receives the task by ref so it can fill the shared call
				// information before the move-specific fields are set on the same instance.
				_webServiceCallingInfomationProvider.FillTaskDefinition<ChangeMoveTask>(ref task);
				// The activity code literal is repeated in the log and screen-action strings
				// below, so changing it means updating those strings separately.
				task.ActivityCode = "FINBM";
				// DetailGeneral must be non-null here. NewMoveDetail is not read by this call.
				task.MoveId = DetailGeneral.MoveId;
				task.ExternalMoveId = DetailGeneral.ExternalMoveId;
				// The log line and the screen action both carry the external move id, so a finish
				// can be matched to its move in either record.
				Logger.Current.LogInfo("MoveDetailViewModel::" + DetailGeneral.ExternalMoveId + ":FINBM");
				_appseeService.RecordScreenAction(DetailGeneral.ExternalMoveId + ": FINBM FINISH_MOVE_ACTION");
				// The method is not async, so an exception raised before this call returns, such
				// as from a null DetailGeneral, reaches the caller directly rather than through
				// the returned task.
				return TaskManager.Current.TryExecuteOnline<BEResult>(task);
			}
		}
        #endregion
	}
}

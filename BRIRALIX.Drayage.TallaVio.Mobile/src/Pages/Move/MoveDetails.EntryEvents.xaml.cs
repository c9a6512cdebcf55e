/*
 * Handles focus and edit events for the move detail form's entries and pickers, and pushes each
 * edited value to the view model. The text-changed handlers upper-case the input and set a
 * modified flag for their field. The matching unfocused handlers check that flag and, when it is
 * set, drop focus and call SaveDetailGeneral with a field key and the entry text. EntryFocus moves
 * focus to a field by the same kind of key, and the temperature handler chains into it so the unit
 * picker opens when no unit is stored yet. The service-type pickers pass their unfocus to the view
 * model, and the chassis one is refused focus until container size and type are known.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveDetails : NavigatingPage
    {
        /// <summary>
        /// Moves focus to the control that matches the key, posting the Focus call to the main
        /// thread. A control that already has focus is left alone, and a key not listed here falls
        /// through the switch and does nothing.
        /// </summary>
        void EntryFocus(string entryValue)
        {
            switch (entryValue)
            {
                case "BOL":
                    if (!BOLEntry.IsFocused) { 
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            BOLEntry.Focus();
                        });
                }
                    break;
                case "ContainerNumber":
                    if (!ContainerEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ContainerEntry.Focus();
                        });
                    }
                    break;
                case "ChassisNumber":
                    if (!ChassisEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ChassisEntry.Focus();
                        });
                    }
                    break;
                case "EmptyContainer":
                    if (!EmptyContainerEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            EmptyContainerEntry.Focus();
                        });
                    }
                    break;
                case "Weight":
                    if (!WeightEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
{
	WeightEntry.Focus();
});
                    }
                    break;
                case "SealNumber":
                    if (!SealNumberEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            SealNumberEntry.Focus();
                        });
                    }
                    break;
                case "Temperature":
                    if (!TemperatureEntry.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
{
	TemperatureEntry.Focus();
});
                    }
                    break;
                case "TemperatureUnit":
                    // The unit picker is opened only once a temperature has been typed; with empty
                    // or null temperature text the request is ignored.
                    if (!string.IsNullOrEmpty(TemperatureEntry.Text) && !UnitPicker.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
{
	UnitPicker.Focus();
});
                    }
                    break;
                case "ContainerST":
                    if (!ContainerSTPicker.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
{
	ContainerSTPicker.Focus();
});
                    }
                    break;
                case "ChassisST":
                    if (!ChassisSTPicker.IsFocused)
                    {
                        Device.BeginInvokeOnMainThread(() =>
{
	ChassisSTPicker.Focus();
});
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs when the BOL entry loses focus. Nothing is saved unless BOLText_Changed has set the
        /// modified flag, and the text is sent under the key BOL already upper-cased.
        /// </summary>
        void Handle_BOL_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // A hard cast: a sender that is not an Entry throws here, so the null check below
            // covers only a null sender.
            var entry = (Entry)sender;
            if (entry != null)
            {
                // Saves only when the entry no longer reports focus, so an unfocus event that
                // arrives while focus is still held is skipped.
                if (!entry.IsFocused)
                {
                    if (IsBOLEntryModified)
                    {
                        entry.Unfocus();
                        ViewModel.SaveDetailGeneral("BOL", entry.Text);
                    }
                }
            }
        }

        void BOLText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            // Assigning Text raises TextChanged once more; on that pass the text is already upper
            // case, so the value does not change and no further event follows. Any change to Text,
            // typed or set from code, marks the field modified.
            entry.Text = entry.Text?.ToUpper();
            IsBOLEntryModified = true;
        }

        /// <summary>
        /// Unlike the other entry handlers, this one only drops focus when the flag is set and
        /// makes no SaveDetailGeneral call.
        /// </summary>
        void Handle_ContainerNumber_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsContainerNumberEntryModified)
                    {
                        entry.Unfocus();
                    }
                }
            }
        }

        void ContainerText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            // Same upper-casing as BOLText_Changed; this sets the flag that
            // Handle_ContainerNumber_UnFocused reads.
            entry.Text = entry.Text?.ToUpper();
            IsContainerNumberEntryModified = true;
        }

        void Handle_ChassisNumber_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsChassisNumberEntryModified)
                    {
                        entry.Unfocus();
                        // The keys passed to SaveDetailGeneral are the same strings EntryFocus
                        // switches on, such as ChassisNumber here.
                        ViewModel.SaveDetailGeneral("ChassisNumber", entry.Text);
                    }
                }
            }
        }

        void ChassisText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            entry.Text = entry.Text?.ToUpper();
            IsChassisNumberEntryModified = true;
        }

        void Handle_Empty_Container_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsEmptyContainerEntryModified)
                    {
                        entry.Unfocus();
                        ViewModel.SaveDetailGeneral("EmptyContainer", entry.Text);
                    }
                }
            }
        }

        void EmptyContainerText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            entry.Text = entry.Text?.ToUpper();
            IsEmptyContainerEntryModified = true;
        }

        void Handle_Weight_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsWeightEntryModified)
                    {
                        entry.Unfocus();
                        ViewModel.SaveDetailGeneral("Weight", entry.Text);
                    }
                }
            }
        }

        void WeightText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            // Upper-casing affects only letters typed into the weight; digits pass through
            // unchanged.
            entry.Text = entry.Text?.ToUpper();
            IsWeightEntryModified = true;
        }

        void Handle_SealNumber_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsSealNumberEntryModified)
                    {
                        entry.Unfocus();
                        ViewModel.SaveDetailGeneral("SealNumber", entry.Text);
                    }
                }
            }
        }

        void SealNumberText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }
            entry.Text = entry.Text?.ToUpper();
            IsSealNumberEntryModified = true;
        }

        void Handle_Temperature_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry != null)
            {
                if (!entry.IsFocused)
                {
                    if (IsTemperatureEntryModified)
                    {
                        entry.Unfocus();
                        // The temperature is saved before the unit is handled, so the unit save
                        // below always follows it.
                        ViewModel.SaveDetailGeneral("Temperature", entry.Text);
                  
                        // With no unit stored on the detail yet, focus jumps to the unit picker so
                        // that one gets chosen; EntryFocus skips this when the temperature text is
                        // empty.
                        if (string.IsNullOrEmpty(ViewModel.DetailGeneral.Container_Temp_Unit))
                        {
                            EntryFocus("TemperatureUnit");
                        }
                        else
                        {
                            // Requires TemperatureUnits to hold at least one item, because its
                            // first code is the fallback. Example: with codes A then B and a
                            // stored code of B, B is saved again; a stored code matching neither
                            // falls back to A.
                            string unitCode = ViewModel.TemperatureUnits[0].Code;
                            // Takes the first unit whose Code equals the stored unit code, or null
                            // when none matches.
                            var selectedUnit = ViewModel.TemperatureUnits.Where(obj => obj.Code.Equals(ViewModel.DetailGeneral.Container_Temp_Unit)).FirstOrDefault();
                            if (selectedUnit != null)
                            {
                                unitCode = selectedUnit.Code;
                            }
                            ViewModel.SaveDetailGeneral("TemperatureUnit", unitCode);
                        }
                    }
                }
            }
        }

        void TemperatureText_Changed(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var entry = sender as Entry;

            if (entry == null)
            {
                return;
            }

            entry.Text = entry.Text?.ToUpper();
            IsTemperatureEntryModified = true;
        }

        /// <summary>
        /// Saves the picker's choice when it loses focus after a selection change. It falls back to
        /// the first unit code when the view model has no selected unit, so TemperatureUnits must
        /// not be empty here either.
        /// </summary>
        void Handle_TemperatureUnit_UnFocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            var picker = (Picker)sender;
            if (picker != null)
            {
                if (!picker.IsFocused)
                {
                    if (IsTemperatureUnitPickerModified)
                    {
                        picker.Unfocus();
                        string unitCode = ViewModel.TemperatureUnits[0].Code;
                        var selectedUnit = ViewModel.SelectedTemperatureUnit;
                        if (selectedUnit != null)
                        {
                            unitCode = selectedUnit.Code;
                        }
                        ViewModel.SaveDetailGeneral("TemperatureUnit", unitCode);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on each selection change: the view model handles the new index first, then the
        /// modified flag is set, even when the sender is null and the view model call was skipped.
        /// </summary>
        public void OnTemperatureUnitPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            if (picker != null)
            {
                ViewModel.OnTemperaturePickerSelectedIndexChanged(sender, e);
            }
            IsTemperatureUnitPickerModified = true;
        }

        /// <summary>
        /// No modified flag is checked here, so every loss of focus hands the current selection to
        /// the view model.
        /// </summary>
        void ContainerSTPicker_OnUnfocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            if (picker != null)
            {
                if (!picker.IsFocused)
                {
                    ViewModel.OnContainerSTSelected(sender, e);
                }
            }
        }

        /// <summary>
        /// Same as the container service-type handler, passing the chassis picker's selection to
        /// the view model on every loss of focus.
        /// </summary>
        void OnChassisSTPickerUnFocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            if (picker != null)
            {
                if (!picker.IsFocused)
                {
                    ViewModel.OnChassisSTSelected(sender, e);
                }
            }
        }

        /// <summary>
        /// Blocks choosing a chassis service type before the container's equipment size and type
        /// are known. The alert is shown on the main thread, and after the awaited alert completes,
        /// focus is taken off the chassis picker if it still holds it.
        /// </summary>
        void OnChassisSTPickerFocused(object sender, FocusEventArgs e)
        {
            var picker = (BindablePicker)sender;
            if (picker != null)
            {
                if (string.IsNullOrEmpty(ViewModel.ContainerEquipmentSize) || string.IsNullOrEmpty(ViewModel.ContainerEquipmentType))
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await ViewModel.ShowOkAlert(AppResources.error, AppResources.ContainerSTMissingErrorMsg);

                        // Checked after the await, since focus may have moved while the alert was
                        // showing.
                        if (picker.IsFocused)
                        {
                            ChassisSTPicker.Unfocus();
                        }
                    });
                }
            }
        }
    }
}

/*
 * Turns a document requirement status into display text for data binding: NonMet and Met map to
 * their localized resource strings, and any other status value yields the placeholder " --- ".
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Constant;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using System.Globalization;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class DocStatusToTextConverter : IValueConverter
    {
        public DocStatusToTextConverter()
        {
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts as the placeholder so that statuses without a case below still return text.
            string result = " --- ";
            var docReqStatus = (ViewConstants.DocRequirementStatus)value;
            switch (docReqStatus)
            {
                case ViewConstants.DocRequirementStatus.NonMet:
                    result = AppResources.doc_requirements_not_met;
                    break;
                case ViewConstants.DocRequirementStatus.Met:
                    result = AppResources.doc_requirements_met;
                    break;
            }
            return result;
        }
        /// <summary>
        /// One-way only: converting text back to a status throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

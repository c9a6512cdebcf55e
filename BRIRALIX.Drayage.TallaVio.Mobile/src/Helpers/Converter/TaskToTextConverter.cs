/*
 * Builds a status label for a task: the constructor maps four TaskStatus codes to localized names.
 * Convert returns the name for the task's StatusCode followed by its execution count in
 * parentheses, or an empty string when the value is not a TaskDefinition.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using System.Globalization;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    public class TaskToTextConverter : IValueConverter
    {
        private readonly Dictionary<int, string> _texts;
        public TaskToTextConverter()
        {
            _texts = new Dictionary<int, string>();
            _texts.Add((int)TaskStatus.Executing, AppResources.EVENT_NAME_STATUS_EXECUTING);
            _texts.Add((int)TaskStatus.Pending, AppResources.EVENT_NAME_STATUS_PENDING);
            _texts.Add((int)TaskStatus.Completed, AppResources.EVENT_NAME_STATUS_COMPLETED);
            _texts.Add((int)TaskStatus.Failed, AppResources.EVENT_NAME_STATUS_FAILED);
        }

        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var task = value as TaskDefinition;
            if (task == null)
            {
                return string.Empty;
            }

            // A StatusCode outside the four registered values throws KeyNotFoundException from the
            // indexer.
            string result = _texts[task.StatusCode];

            // Example: an executing task with ExecutionTimes 3 gives the executing name followed
            // by " (3)".
            return string.Format("{0} ({1})", result, task.ExecutionTimes);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

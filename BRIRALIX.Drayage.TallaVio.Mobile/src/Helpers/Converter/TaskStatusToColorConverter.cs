/*
 * Chooses a color for a task's status: a TaskDefinition whose status code is Failed gets
 * FailedColor, any other task gets ValidColor, and a null or non-task value gets black.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using Xamarin.Forms;
using System.Globalization;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
  public class TaskStatusToColorConverter : IValueConverter
  {
    public static readonly Color DefaultColor = Color.Black;
    public Color FailedColor { get; set; }

    public Color ValidColor { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var task = value as TaskDefinition;
      if (task == null)
      {
        return DefaultColor;
      }

      // StatusCode is compared with the integer value of TaskStatus.Failed.
      return task.StatusCode == (int)TaskStatus.Failed ? FailedColor : ValidColor;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
  }
}

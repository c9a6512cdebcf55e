// Stand-in for Acr.UserDialogs' ToastConfig: the message of a toast and how it looks.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(2.5);

        public Color? BackgroundColor { get; set; }

        public Color? MessageTextColor { get; set; }

        public ToastConfig SetDuration(TimeSpan duration)
        {
            Duration = duration;
            return this;
        }

        public ToastConfig SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            return this;
        }

        public ToastConfig SetMessageTextColor(Color color)
        {
            MessageTextColor = color;
            return this;
        }
    }
}

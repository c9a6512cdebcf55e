/*
 * Implements IBus by forwarding every call unchanged to Xamarin.Forms MessagingCenter, which keys
 * subscriptions by sender type, message string and, where given, argument type.
 */
using Xamarin.Forms;
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents
{
    public class MessagingCenterBus : IBus
    {
        public void Send<TSender, TArgs>(TSender sender, string message, TArgs args)
           where TSender : class
        {
            MessagingCenter.Send(sender, message, args);
        }

        public void Send<TSender>(TSender sender, string message)
            where TSender : class
        {
            MessagingCenter.Send(sender, message);
        }

        /// <summary>
        /// When source is non-null, MessagingCenter invokes the callback only for messages sent by
        /// that instance.
        /// </summary>
        public void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null)
            where TSender : class
        {
            MessagingCenter.Subscribe<TSender, TArgs>(subscriber, message, callback, source);
        }

        public void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null)
            where TSender : class
        {
            MessagingCenter.Subscribe<TSender>(subscriber, message, callback, source);
        }

        /// <summary>
        /// Must use the same TSender and TArgs as the matching Subscribe, or that subscription
        /// stays registered.
        /// </summary>
        public void Unsubscribe<TSender, TArgs>(object subscriber, string message)
            where TSender : class
        {
            MessagingCenter.Unsubscribe<TSender, TArgs>(subscriber, message);
        }

        public void Unsubscribe<TSender>(object subscriber, string message)
             where TSender : class
        {
            MessagingCenter.Unsubscribe<TSender>(subscriber, message);
        }
    }
}

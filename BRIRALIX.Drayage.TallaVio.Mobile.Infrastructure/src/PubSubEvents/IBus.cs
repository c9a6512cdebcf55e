/*
 * Publish-subscribe contract that matches messages by sender type, message string and, in one
 * overload of each method, an argument type. A subscriber passes itself so it can later
 * unsubscribe by the same object and message. The optional source defaults to null. TSender must
 * be a reference type.
 */
using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PubSubEvents
{
    public interface IBus
    {
        void Send<TSender, TArgs>(TSender sender, string message, TArgs args)
            where TSender : class;

        void Send<TSender>(TSender sender, string message)
            where TSender : class;

        void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null)
            where TSender : class;

        void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null)
            where TSender : class;

        void Unsubscribe<TSender, TArgs>(object subscriber, string message)
            where TSender : class;

        void Unsubscribe<TSender>(object subscriber, string message)
            where TSender : class;
    }
}

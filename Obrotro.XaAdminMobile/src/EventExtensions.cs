/*
 * Extension methods that invoke an event handler only when it has subscribers. Callers can then
 * raise EventHandler, generic EventHandler and PropertyChanged events without writing their own
 * null check each time.
 */
using System;
using System.ComponentModel;

namespace Obrotro.XaAdminMobile
{
    internal static class EventExtensions
    {
        public static void Raise(this EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null) handler(sender, args);
        }

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args)
            where T : EventArgs
        {
            if (handler != null) handler(sender, args);
        }

        public static void Raise(this PropertyChangedEventHandler handler, object sender, PropertyChangedEventArgs args)
        {
            if (handler != null) handler(sender, args);
        }
    }
}

/*
 * Base event arguments whose subclasses supply the message; setting Handled stops the remaining
 * handlers from being invoked.
 */
using System;

namespace Telerik.MobileTesting.Data.Interactions.Args
{
    public abstract class BaseEventArgs : EventArgs
    {
        protected BaseEventArgs()
        {
        }

        public abstract string Message { get; }

        public bool Handled { get; set; }
    }
}

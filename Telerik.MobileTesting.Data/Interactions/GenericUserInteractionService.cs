/*
 * Routes errors, notifications and prompts to subscribed handlers through three events. Each
 * Trigger method wraps its payload in event arguments and passes them, with that event's delegate,
 * to TriggerRequestEvent. TriggerRequestEvent calls the subscribers in order until one marks the
 * arguments handled. A prompt with no subscriber is answered Yes automatically, and ShutDown drops
 * every subscriber.
 */
using System;
using Telerik.MobileTesting.Data.Interactions.Args;

namespace Telerik.MobileTesting.Data.Interactions
{
    public class GenericUserInteractionService : IUserInteractionService
    {
        internal GenericUserInteractionService()
        {
        }

        public event Action<ErrorReportingArgs> ErrorRequest;

        public event Action<NotificationReportingArgs> NotifyRequest;

        public event Action<PromptReportingArgs> PromptRequest;

        public void ShutDown()
        {
            this.ErrorRequest = null;
            this.PromptRequest = null;
            this.NotifyRequest = null;
        }

        public void TriggerErrorRequest(Error error)
        {
            TriggerRequestEvent(new ErrorReportingArgs(error), this.ErrorRequest);
        }

        public void TriggerNotificationRequest(Notification notification)
        {
            TriggerRequestEvent(new NotificationReportingArgs(notification), this.NotifyRequest);
        }

        public void TriggerPromptRequest(Prompt prompt)
        {
            // With no subscriber to answer, the prompt's option is set to Yes instead of keeping
            // its earlier value.
            if (this.PromptRequest == null)
            {
                prompt.Option = InteractionOptions.Yes;
            }
            else
            {
                TriggerRequestEvent(new PromptReportingArgs(prompt), this.PromptRequest);
            }
        }

        protected virtual void TriggerRequestEvent(BaseEventArgs args, Delegate eventDelegate)
        {
            if (eventDelegate != null)
            {
                var invocationList = eventDelegate.GetInvocationList();
                foreach (var invoker in invocationList)
                {
                    // This is checked before each call, so with three subscribers where the first
                    // sets Handled, only the first runs.
                    if (args.Handled)
                    {
                        break;
                    }

                    invoker.Method.Invoke(invoker.Target, new object[] { args });
                }
            }
        }
    }
}

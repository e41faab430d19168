using System;
using Telerik.MobileTesting.Data.Interactions.Args;

namespace Telerik.MobileTesting.Data.Interactions
{
    /// <summary>
    /// Carries errors, notices and prompts from the data layer to whoever shows them to the user.
    /// </summary>
    public interface IUserInteractionService
    {
        event Action<ErrorReportingArgs> ErrorRequest;

        event Action<NotificationReportingArgs> NotifyRequest;

        event Action<PromptReportingArgs> PromptRequest;

        void ShutDown();

        void TriggerErrorRequest(Error error);

        void TriggerNotificationRequest(Notification notification);

        void TriggerPromptRequest(Prompt prompt);
    }
}

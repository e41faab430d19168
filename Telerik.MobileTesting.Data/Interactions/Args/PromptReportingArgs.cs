/*
 * Wraps a Prompt for prompt-request handlers; setting ChosenOption writes straight into the
 * wrapped prompt, which is how a handler's answer reaches the code that raised it.
 */
namespace Telerik.MobileTesting.Data.Interactions.Args
{
    public class PromptReportingArgs : BaseEventArgs
    {
        private readonly Prompt prompt;

        public PromptReportingArgs(Prompt prompt)
        {
            this.prompt = prompt;
        }

        public InteractionOptions ChosenOption
        {
            get { return this.prompt.Option; }
            set { this.prompt.Option = value; }
        }

        public override string Message
        {
            get { return this.prompt.Message; }
        }
    }
}

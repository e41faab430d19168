/*
 * A base for test classes that holds the run context the test receives and gives hooks around each
 * test run. Context stays null until Initialize is called, so ActiveDevice in derived classes
 * needs Initialize first.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public abstract class MobileTestBase
    {
        /// <summary>
        /// Set only through Initialize.
        /// </summary>
        private IRunContext context;

        public IRunContext Context
        {
            get { return this.context; }
        }

        /// <summary>
        /// Reads the log from RunContext.Current, not from the context stored by Initialize, so the
        /// two can differ.
        /// </summary>
        public ILog Log
        {
            get { return RunContext.Current.Log; }
        }

        /// <summary>
        /// Internal, so only this assembly supplies the context.
        /// </summary>
        internal void Initialize(IRunContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Empty by default, so derived classes override it only when they need cleanup.
        /// </summary>
        protected internal virtual void OnAfterTestCompleted()
        {
        }

        protected internal virtual void OnBeforeTestStarted()
        {
        }

        /// <summary>
        /// These nested types are reached as MobileTestBase.AndroidTestBase and the like. They are
        /// separate from the same-named types at namespace level.
        /// </summary>
        public abstract class AndroidTestBase : MobileTestBase
        {
            public AndroidDevice ActiveDevice
            {
                get { return this.Context.Device as AndroidDevice; }
            }
        }

        public abstract class IOSTestBase : MobileTestBase
        {
            public IOSDevice ActiveDevice
            {
                get { return this.Context.Device as IOSDevice; }
            }
        }

        public abstract class WebTestBase : MobileTestBase
        {
            public WebDevice ActiveDevice
            {
                get { return this.Context.Device as WebDevice; }
            }
        }
    }
}

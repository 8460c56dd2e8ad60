namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    using System;
    using System.Threading;
    using Nokia.CareSuite.Diagnostics;

    /// <summary>
    /// Sequenced dispatcher class.
    /// </summary>
    public class SequencedDispatcher
    {
        private const int DefaultCapacity = 1;

        private static readonly SequencedDispatcher Default = new SequencedDispatcher(DefaultCapacity);

        private readonly BlockingQueue<WorkItem> workItems;

        private readonly Thread dispatcherThread;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SequencedDispatcher"/> class.
        /// </summary>
        /// <param name="capacity">The capacity of work queue.</param>
        private SequencedDispatcher(int capacity)
        {
            this.workItems = new BlockingQueue<WorkItem>(capacity);

            this.dispatcherThread = new Thread(this.DispatchWorkItem);
            this.dispatcherThread.Name = "Sequenced Dispatcher";
            this.dispatcherThread.IsBackground = true;
            this.dispatcherThread.Start();
        }

        /// <summary>
        /// Add work items to the default dispatcher.
        /// </summary>
        /// <param name="callback">The callback method of work item.</param>
        /// <param name="state">The state of work item.</param>
        public static void DefaultAddWorkItem(WaitCallback callback, object state)
        {
            Default.AddWorkItem(callback, state);
        }
        
        /// <summary>
        /// Add work items to work item queue and execute in the order of coming.
        /// </summary>
        /// <param name="callback">The callback method of work item.</param>
        /// <param name="state">The state of work item.</param>
        public void AddWorkItem(WaitCallback callback, object state)
        {
            this.workItems.Enqueue(new WorkItem(callback, state));
        }

        /// <summary>
        /// Dispatch the work item to target thread and execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void DispatchWorkItem(object obj)
        {
            while (true)
            {
                this.workItems.Dequeue(workItem =>
                    {
                        var callback = workItem.Callback;
                        var state = workItem.State;
                        if (callback != null)
                        {
                            try
                            {
                                callback(state);
                            }
                            catch (Exception e)
                            {
                                Tracer<SequencedDispatcher>.WriteError(e);
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Represents a work item.
        /// </summary>
        private struct WorkItem
        {
            private readonly WaitCallback callback;

            private readonly object state;

            /// <summary>
            /// Initializes a new instance of the <see cref="WorkItem"/> struct.
            /// </summary>
            /// <param name="callback">The callback method to be invoked.</param>
            /// <param name="state">The state of the work item.</param>
            internal WorkItem(WaitCallback callback, object state)
            {
                this.callback = callback;
                this.state = state;
            }

            /// <summary>
            /// Gets the callback method.
            /// </summary>
            public WaitCallback Callback
            {
                get { return this.callback; }
            }

            /// <summary>
            /// Gets the state of the work item.
            /// </summary>
            public object State
            {
                get { return this.state; }
            }
        }
    }
}

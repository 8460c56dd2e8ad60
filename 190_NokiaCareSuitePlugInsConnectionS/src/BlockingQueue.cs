namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
using System.Windows.Forms;

    /// <summary>
    /// Lightweight, bounded, blocked queue.
    /// </summary>
    /// <typeparam name="T">Type of work items.</typeparam>
    internal class BlockingQueue<T>
    {
        private readonly Semaphore producerSemaphore;
        
        private readonly Semaphore consumerSemaphore;
        
        private readonly Queue<T> queue = new Queue<T>();

        private readonly object sync = new object();
    
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockingQueue{T}"/> class.
        /// </summary>
        /// <param name="capacity">The queue capacity.</param>
        public BlockingQueue(int capacity)
        {
            this.producerSemaphore = new Semaphore(capacity, capacity);
            this.consumerSemaphore = new Semaphore(0, capacity);
        }
    
        /// <summary>
        /// Enqueues the specified item.
        /// </summary>
        /// <param name="item">The item to be enqueued.</param>
        public void Enqueue(T item)
        {
            int timeOut = 1000;
            while (!producerSemaphore.WaitOne(1))
            {
                timeOut--;
                if (timeOut < 0)
                {
                    throw new InvalidOperationException("Timeout - connection busy!!!");
                }
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
                {
                    Application.DoEvents();
                }
            }

            lock (this.sync)
            {
                this.queue.Enqueue(item);
            }
            
            this.consumerSemaphore.Release();
        }

        /// <summary>
        /// Dequeues one item.
        /// </summary>
        /// <returns>The dequeued item.</returns>
        public T Dequeue()
        {
            this.consumerSemaphore.WaitOne();

            T item;
            lock (this.sync)
            {
                item = this.queue.Dequeue();
            }
            
            this.producerSemaphore.Release();
            return item;
        }
        
        /// <summary>
        /// Dequeues one item.
        /// </summary>
        /// <param name="workItem">The work item to be invoked.</param>
        public void Dequeue(Action<T> workItem)
        {
            this.consumerSemaphore.WaitOne();

            T item;
            lock (this.sync)
            {
                item = this.queue.Dequeue();
            }

            workItem(item);
            this.producerSemaphore.Release();
        }
    }
}

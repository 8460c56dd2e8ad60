using System;
using System.Reflection;

namespace Nokia.CareSuite.Framework.ApplicationModel.Internal
{
    /// <summary>
    /// Use <see cref="EventCombiner"/> to prepare an object to expect events without having
    /// to specifically search for the events inside the method.
    /// This class simulates standard windows event behavior down to the level were it is possible
    /// to word.
    /// </summary>
    internal sealed class EventCombiner
    {
        private readonly string prefix;

        /// <summary>
        /// Initializes a new instance of <see cref="EventCombiner"/>.
        /// </summary>
        public EventCombiner() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="EventCombiner"/>.
        /// </summary>
        /// <param name="prefix">Page event prefix filter.</param>
        /// <exception cref="ArgumentNullException">If the <paramref name="prefix"/> is null.</exception>
        public EventCombiner(string prefix)
        {
            if (prefix == null)
            {
                throw new ArgumentNullException("prefix");
            }

            this.prefix = prefix;
        }

        /// <summary>
        /// Traverses the object specified and wraps the exposed events around the <see cref="EventCombiner"/>
        /// object, allowing methods that conform to signature and name conventions to respond as if
        /// the event was specifically subscribed to by the user.
        /// </summary>
        /// <param name="eventProvider">Object that produces the events to be subscribed to.</param>
        /// <param name="eventSubscriber">Object that handles the events.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="eventProvider"/> or <paramref name="eventSubscriber"/> are null.</exception>
        public void Combine(object eventProvider, object eventSubscriber)
        {
            if (eventProvider == null)
            {
                throw new ArgumentNullException("eventProvider");
            }

            if (eventSubscriber == null)
            {
                throw new ArgumentNullException("eventSubscriber");
            }

            CombineInternal(eventProvider, eventSubscriber);
        }

        /// <summary>
        /// Performs a basic signature check to verify that the method specified can be called as a handler for the event
        /// specified by the event info block.
        /// </summary>
        /// <param name="eventInfo">Block containing the details of the event which this methods signature is be compared to.</param>
        /// <param name="methodInfo">Block containing the details of the method which would be used to handle the event if the signatures match.</param>
        /// <returns>True, if the signatures can be matched as being compatible between the event and the method.</returns>
        private static bool CheckSignatures(EventInfo eventInfo, MethodInfo methodInfo)
        {
            MethodInfo eventInvokeMethodInfo = eventInfo.EventHandlerType.GetMethod("Invoke", BindingFlags.Instance | BindingFlags.Public);

            //
            // Check return type - They can only match if the event return type can be handled
            // by the method.
            //
            if (!eventInvokeMethodInfo.ReturnType.IsAssignableFrom(methodInfo.ReturnType))
            {
                return false;
            }

            //
            // Check parameters - They can only match if the event parameters can be passed to
            // the method (we cannot pass in fewer or different parameters).
            //
            ParameterInfo[] eventParameters = eventInvokeMethodInfo.GetParameters();
            ParameterInfo[] methodParameters = methodInfo.GetParameters();

            if (eventParameters.Length != methodParameters.Length)
            {
                return false;
            }

            for (int i = 0; i < eventParameters.Length; ++i)
            {
                ParameterInfo methodParameterInfo = methodParameters[i];
                ParameterInfo eventParameterInfo = eventParameters[i];

                if (!methodParameterInfo.ParameterType.IsAssignableFrom(eventParameterInfo.ParameterType))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Internal implementation of the combine operation.
        /// </summary>
        /// <param name="eventProvider">Object that produces the events to be subscribed to.</param>
        /// <param name="eventSubscriber">Object that handles the events.</param>
        private void CombineInternal(object eventProvider, object eventSubscriber)
        {
            Type providerType = eventProvider.GetType();
            Type subscriberType = eventSubscriber.GetType();

            var methods = subscriberType.GetMethods(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public);

            foreach (MethodInfo methodInfo in methods)
            {
                bool isEventHandler = IsEventHandler(methodInfo);

                if (isEventHandler)
                {
                    string eventName = GetEventName(methodInfo);
                    EventInfo eventInfo = providerType.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance);
                    if (eventInfo == null)
                    {
                        throw new InvalidOperationException(string.Format(Nokia.CareSuite.Framework.Properties.Resources.InvalidOperationException_Message_ObjectDoesNotDefineSpecifiedEvent, new object[] { eventProvider, eventName, methodInfo, eventSubscriber }));
                    }

                    bool signatureMatch = CheckSignatures(eventInfo, methodInfo);
                    if (!signatureMatch)
                    {
                        throw new InvalidOperationException(string.Format(Nokia.CareSuite.Framework.Properties.Resources.InvalidOperationException_Message_MethodDoesNotMatchEventDefinition, new object[] { methodInfo, eventSubscriber, eventInfo, eventProvider }));
                    }

                    ProviderEventHandler.AddEventHandler(eventProvider, eventInfo, eventSubscriber, methodInfo);
                }
            }
        }

        /// <summary>
        /// Checks whether the name of the method specified by the method info block starts with the prefix.
        /// </summary>
        private bool IsEventHandler(MethodInfo method)
        {
            return method.Name.StartsWith(this.prefix);
        }

        /// <summary>
        /// Gets the proper name of the event by removing the prefix.
        /// </summary>
        /// <param name="method">Block containing the details of the event provider.</param>
        /// <returns>The event name.</returns>
        private string GetEventName(MethodInfo method)
        {
            return method.Name.Substring(this.prefix.Length);
        }

        private sealed class ProviderEventHandler
        {
            private static readonly MethodInfo HandleEventMethod = typeof(ProviderEventHandler).GetMethod(HandleEventMethodName, BindingFlags.Public | BindingFlags.Instance);

            private const string HandleEventMethodName = "HandleEvent";

            private Delegate eventHandler;
            private object provider;
            private EventInfo providerEvent;
            private object subscriber;
            private MethodInfo subscriberMethod;

            public static void AddEventHandler(object provider, EventInfo providerEvent, object subscriber, MethodInfo subscriberMethod)
            {
                var handler = new ProviderEventHandler
                {
                    provider = provider,
                    providerEvent = providerEvent,
                    subscriber = subscriber,
                    subscriberMethod = subscriberMethod,
                };
                handler.eventHandler = Delegate.CreateDelegate(providerEvent.EventHandlerType, handler, HandleEventMethod);

                providerEvent.AddEventHandler(provider, handler.eventHandler);
            }

            public void HandleEvent(object sender, EventArgs args)
            {
                try
                {
                    subscriberMethod.Invoke(subscriber, new object[] { sender, args });
                }
                finally
                {
                    providerEvent.RemoveEventHandler(provider, eventHandler);
                }
            }
        }
    }
}

/*
 * Attaches a set of handlers, chosen by event name, to a root control and to every control nested
 * under it, and keeps them attached as the tree changes. The caller registers name and delegate
 * pairs with AddEvent, then calls Bind. Binding walks the tree recursively and also subscribes to
 * ControlAdded and ControlRemoved on each node. Later children are therefore bound when added and
 * unbound when removed, and Unbind walks the same tree to detach everything.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Controls
{
    /// <summary>
    /// Reflection event binder, able to provide event delegation for auto-created controls.
    /// </summary>
    public sealed class EventBinder
    {
        private readonly Control control;
        /// <summary>
        /// The keys are events looked up on the root control's type, yet each one is attached to
        /// every nested control, so they should be events all those controls share, such as those
        /// declared on Control.
        /// </summary>
        private readonly Dictionary<EventInfo, Delegate> events;

        public EventBinder(Control control)
        {
            this.control = control;
            events = new Dictionary<EventInfo, Delegate>();
        }

        /// <summary>
        /// Adds an event to the set of events to bind.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="handlerDelegate">Event handler delegate.</param>
        public void AddEvent(string eventName, Delegate handlerDelegate)
        {
            var contrType = control.GetType();
            var evInfo = contrType.GetEvent(eventName);

            // GetEvent returns null for an unknown name, and Add throws on a null key or a second
            // registration of the same event, so each name can be added only once.
            events.Add(evInfo, handlerDelegate);
        }

        /// <summary>
        /// Binds the events.
        /// </summary>
        public void Bind()
        {
            // Only events registered before this call reach the existing tree; events added later
            // reach just controls added afterwards. Calling Bind twice attaches every handler
            // twice.
            BindControlEvents(control);
        }

        /// <summary>
        /// Unbinds the events.
        /// </summary>
        public void Unbind()
        {
            UnbindControlEvents(control);
        }

        /// <summary>
        /// Binds control events.
        /// </summary>
        private void BindControlEvents(Control ctrl)
        {
            // Subscribing on every node, not just the root, lets children added deep in the tree
            // be bound as well.
            ctrl.ControlAdded += ControlAddedHandler;
            ctrl.ControlRemoved += ControlRemovedHandler;

            foreach (var evInfo in events)
                evInfo.Key.AddEventHandler(ctrl, evInfo.Value);

            foreach (Control child in ctrl.Controls)
            {
                BindControlEvents(child);
            }
        }


        /// <summary>
        /// Unbinds control events.
        /// </summary>
        private void UnbindControlEvents(Control ctrl)
        {
            ctrl.ControlAdded -= ControlAddedHandler;
            ctrl.ControlRemoved -= ControlRemovedHandler;

            foreach (var evInfo in events)
                evInfo.Key.RemoveEventHandler(ctrl, evInfo.Value);

            foreach (Control child in ctrl.Controls)
                UnbindControlEvents(child);
        }

        /// <summary>
        /// Runs on adding a control.
        /// </summary>
        private void ControlAddedHandler(object sender, ControlEventArgs ea)
        {
            var ctrl = ea.Control;

            // An added control can bring its own children, so its whole subtree is bound.
            BindControlEvents(ctrl);
        }

        /// <summary>
        /// Runs on removing a control.
        /// </summary>
        private void ControlRemovedHandler(object sender, ControlEventArgs ea)
        {
            var ctrl = ea.Control;

            // Detaches the removed subtree so its events no longer call the registered handlers or
            // keep a reference to this binder.
            UnbindControlEvents(ctrl);
        }
    }
}

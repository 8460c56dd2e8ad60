/*
 * Builds the launch list from application infos and turns user activity on its rows into the
 * single ListViewEventOccurred event. Initialize creates one display per info and wraps it in a
 * list item. It attaches the mouse, double-click and key handlers to the item and the Enter
 * handler to the display, then adds the item to applicationsControlList. Each handler recovers the
 * ApplicationSoftwareInfo from its sender and passes it to RaiseEvent inside a ListViewEventArgs.
 * Any exception is caught and traced rather than propagated out of the handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Nokia.CareSuite.Applications.ApplicationLauncher.Controls;
using Nokia.CareSuite.Applications.ApplicationLauncher.Model;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.View
{
    /// <summary>
    /// List view control for applications launching
    /// </summary>
    public partial class LaunchListView : UserControl, ILaunchListView
    {
        /// <summary>
        /// Add an event handler for list view events
        /// </summary>
        public event EventHandler<ListViewEventArgs> ListViewEventOccurred;

        /// <summary>
        /// Constructor
        /// </summary>
        public LaunchListView()
        {
            // Creates applicationsControlList, so it must run before Initialize adds rows to that
            // list.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the UI controls
        /// </summary>
        /// <param name="applicationInfos">Collection of app launch infos</param>
        /// <returns>Collection of app launch display controls</returns>
        public List<IApplicationLaunchDisplay> Initialize(ReadOnlyCollection<ApplicationSoftwareInfo> applicationInfos)
        {
            // One display is made per info with no filtering, and the result keeps the input
            // order, so an empty collection returns an empty list. A null collection throws
            // NullReferenceException at the foreach. Items are appended without clearing, so a
            // second call adds rows after the existing ones.
            List<IApplicationLaunchDisplay> displays = new List<IApplicationLaunchDisplay>();
            foreach (ApplicationSoftwareInfo applicationInfo in applicationInfos)
            {
                ApplicationLaunchDisplay display = new ApplicationLaunchDisplay(applicationInfo);

                UserControlListItem userControlListItem = new ApplicationLaunchDisplayItem(display);
                // These handlers are attached to the wrapping item, so their sender is the item
                // and they reach the display through item.Control.
                userControlListItem.MouseEnter += OnApplicationLaunchDisplayMouseEnter;
                userControlListItem.MouseLeave += OnApplicationLaunchDisplayMouseLeave;
                userControlListItem.DoubleClick += OnApplicationLaunchDisplayDoubleClick;
                userControlListItem.KeyDown += OnApplicationLaunchDisplayKeyDown;

                // Enter is attached to the display itself, so OnApplicationLaunchDisplayEnter
                // receives the display, not the item, as its sender.
                display.Enter += OnApplicationLaunchDisplayEnter;
                applicationsControlList.Items.Add(userControlListItem);
                displays.Add(display);
            }
            return displays;
        }

        /// <summary>
        /// Handler for the app launch display mouse enter event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args that may contain additional event's information</param>
        private void OnApplicationLaunchDisplayMouseEnter(object sender, EventArgs e)
        {
            try
            {
                // If the sender or its Control is of another type, the cast throws
                // InvalidCastException, the catch traces it, and no event is raised.
                UserControlListItem item = (UserControlListItem)sender;
                ApplicationLaunchDisplay display = (ApplicationLaunchDisplay)item.Control;
                // A display without an ApplicationInfo raises nothing, so subscribers only ever
                // see a non-null state object for MouseEnter.
                if (display.ApplicationInfo != null)
                {
                    RaiseEvent(ListViewEventOccurred, new ListViewEventArgs(ListViewEventType.MouseEnter, display.ApplicationInfo));
                }
            }
            catch (Exception ex)
            {
                Tracer<LaunchListView>.WriteInformation("OnApplicationLaunchDisplayMouseEnter" + ex);
            }
        }

        /// <summary>
        /// Handler for the app launch display mouse leave event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args that may contain additional event's information</param>
        private void OnApplicationLaunchDisplayMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Mouse leave carries a null state object, so subscribers cannot tell which row
                // was left, only that the pointer left a row.
                RaiseEvent(ListViewEventOccurred, new ListViewEventArgs(ListViewEventType.MouseLeave, null));
            }
            catch (Exception ex)
            {
                Tracer<LaunchListView>.WriteInformation("OnApplicationLaunchDisplayMouseLeave" + ex);
            }
        }

        /// <summary>
        /// Handler for the app launch display double click event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args that may contain additional event's information</param>
        private void OnApplicationLaunchDisplayDoubleClick(object sender, EventArgs e)
        {
            try
            {
                UserControlListItem item = (UserControlListItem)sender;
                ApplicationLaunchDisplay display = (ApplicationLaunchDisplay)item.Control;
                if (display.ApplicationInfo != null)
                {
                    RaiseEvent(ListViewEventOccurred, new ListViewEventArgs(ListViewEventType.DoubleClick, display.ApplicationInfo));
                }
            }
            catch (Exception ex)
            {
                Tracer<LaunchListView>.WriteInformation("OnApplicationLaunchDisplayDoubleClick" + ex);
            }
        }

        /// <summary>
        /// Handler for the app launch display key down event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args that may contain the event's information</param>
        private void OnApplicationLaunchDisplayKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter and Space are reported as DoubleClick, so launching from the keyboard
                // follows the same path as a double-click. All other keys pass through without
                // being marked handled.
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
                {
                    UserControlListItem item = (UserControlListItem)sender;
                    ApplicationLaunchDisplay display = (ApplicationLaunchDisplay)item.Control;
                    if (display.ApplicationInfo != null)
                    {
                        RaiseEvent(ListViewEventOccurred, new ListViewEventArgs(ListViewEventType.DoubleClick, display.ApplicationInfo));
                    }
                    // The key is marked handled even when no event was raised because
                    // ApplicationInfo was null.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Tracer<LaunchListView>.WriteInformation("OnApplicationLaunchDisplayKeyDown" + ex);
            }
        }

        /// <summary>
        /// Handler for the app launch display enter event
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event args that may contain additional event's information</param>
        private void OnApplicationLaunchDisplayEnter(object sender, EventArgs e)
        {
            try
            {
                // The sender is the display, because this handler was subscribed on display.Enter
                // rather than on the item.
                ApplicationLaunchDisplay display = (ApplicationLaunchDisplay)sender;
                if (display != null && display.ApplicationInfo != null)
                {
                    RaiseEvent(ListViewEventOccurred, new ListViewEventArgs(ListViewEventType.Enter, display.ApplicationInfo));
                }
            }
            catch (Exception ex)
            {
                Tracer<LaunchListView>.WriteInformation("OnApplicationLaunchDisplayEnter" + ex);
            }
        }

        /// <summary>
        /// Raises the event on the view
        /// </summary>
        /// <typeparam name="T">Type of the event argument used by the event</typeparam>
        /// <param name="handler">The event handler to invoke the event on</param>
        /// <param name="args">The event argument that is passed to the event</param>
        private void RaiseEvent<T>(EventHandler<T> handler, T args)
            where T : EventArgs
        {
            // The delegate arrives as a parameter holding the subscribers at call time, so the
            // null check and the call use the same value. With no subscribers, nothing is traced
            // or raised. An exception thrown by a subscriber propagates back to the calling
            // handler's catch and is traced there.
            if (handler != null)
            {
                Tracer<LaunchListView>.WriteInformation(handler.ToString());
                handler(this, args);
            }
        }
    }

    /// <summary>
    /// Holds the event data of ListViewEvent.
    /// </summary>
    public class ListViewEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventType">Type of the event</param>
        /// <param name="stateObject">State object for this event</param>
        public ListViewEventArgs(ListViewEventType eventType, object stateObject)
        {
            // In this file, StateObject is the row's ApplicationSoftwareInfo for MouseEnter,
            // DoubleClick and Enter, and null for MouseLeave.
            EventType = eventType;
            StateObject = stateObject;
        }

        /// <summary>
        /// Gets the event type.
        /// </summary>
        /// <value>
        /// Returns the event type <see cref="ListViewEventType"/>.
        /// </value> 
        public ListViewEventType EventType { get; private set; }

        /// <summary>
        /// Gets the event's state object.
        /// </summary>
        /// <value>
        /// Returns the event's state object.
        /// </value>
        public object StateObject { get; private set; }
    }
}

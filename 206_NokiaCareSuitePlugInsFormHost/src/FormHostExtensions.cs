/*
 * Adds convenience overloads to any IFormHost, so a plain control, not only a Form, can be run as
 * the application, shown modelessly or shown modally, and error and message dialogs can be raised
 * in one call. A control that is not itself a Form is wrapped by HostingForm, which sizes a
 * CareSuiteForm around it, docks it to fill and, on disposal, detaches it and undoes those
 * changes. The dialog overloads fill in missing arguments from localized resource defaults and use
 * a null owner when none is given. They funnel into one ShowErrorDialog and one ShowMessageDialog,
 * each of which creates, shows and disposes its dialog.
 */
namespace Nokia.CareSuite.PlugIns.FormHost
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Nokia.CareSuite.Generic.Primitives;
    using Nokia.CareSuite.PlugIns.FormHost.Primitives;
    using Nokia.CareSuite.UI.Controls;

    using Resources = Nokia.CareSuite.PlugIns.FormHost.Properties.Resources;

    public static class FormHostExtensions
    {
        public static void RunApplication(this IFormHost @this, Control mainView)
        {
            if (mainView == null)
            {
                throw new ArgumentNullException("mainView");
            }

            // A view that is already a Form goes straight to the host; only other controls are
            // wrapped.
            var mainForm = mainView as Form;
            if (mainForm != null)
            {
                @this.RunApplication(mainForm);
                return;
            }

            var hostingForm = HostingForm.Create(mainView);
            @this.RunApplication(hostingForm.Form);
        }

        public static void Show(this IFormHost @this, Form form)
        {
            @this.Show(null, form);
        }

        public static Form Show(this IFormHost @this, Control view)
        {
            return Show(@this, null, view);
        }

        public static Form Show(this IFormHost @this, IWin32Window owner, Control view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            var form = view as Form;
            if (form != null)
            {
                @this.Show(owner, form);
                return form;
            }

            var hostingForm = HostingForm.Create(view);

            @this.Show(owner, hostingForm.Form);
            // The enclosing form is returned rather than the view, so the caller gets the window
            // that was actually shown and can close or track it.
            return hostingForm.Form;
        }

        public static DialogResult ShowDialog(this IFormHost @this, Form form)
        {
            return @this.ShowDialog(null, form);
        }

        public static DialogResult ShowDialog(this IFormHost @this, Control view)
        {
            return ShowDialog(@this, null, view);
        }

        public static DialogResult ShowDialog(this IFormHost @this, IWin32Window owner, Control view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            var form = view as Form;
            if (form != null)
            {
                return @this.ShowDialog(owner, form);
            }

            // Disposing the wrapper after the modal loop removes the view from the form before the
            // form is disposed, so the view itself is not disposed and can be shown again. The
            // wrapper also puts back the view's Dock value.
            using (var hostingForm = HostingForm.Create(view))
            {
                return @this.ShowDialog(owner, hostingForm.Form);
            }
        }

        public static void ShowErrorDialog(this IFormHost @this, string errorText)
        {
            // A bare error text gets the default title, header and description, and no exception.
            ShowErrorDialog(@this, null, errorText);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, string errorText)
        {
            ShowErrorDialog(@this, owner, Resources.ErrorDialog_Text_Default, Resources.ErrorDialog_HeaderText_Default, Resources.ErrorDialog_DescriptionText_Default, errorText, null);
        }

        public static void ShowErrorDialog(this IFormHost @this, Exception exception)
        {
            // The cast selects the owner overload; an uncast null would be ambiguous with the
            // overload that takes a string titleText.
            ShowErrorDialog(@this, (IWin32Window)null, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, Exception exception)
        {
            ShowErrorDialog(@this, owner, Resources.ErrorDialog_Text_Default, Resources.ErrorDialog_HeaderText_Default, Resources.ErrorDialog_DescriptionText_Default, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, string titleText, Exception exception)
        {
            ShowErrorDialog(@this, (IWin32Window)null, titleText, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, string titleText, Exception exception)
        {
            ShowErrorDialog(@this, owner, titleText, Resources.ErrorDialog_HeaderText_Default, Resources.ErrorDialog_DescriptionText_Default, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, string titleText, string headerText, Exception exception)
        {
            ShowErrorDialog(@this, (IWin32Window)null, titleText, headerText, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, string titleText, string headerText, Exception exception)
        {
            ShowErrorDialog(@this, owner, titleText, headerText, Resources.ErrorDialog_DescriptionText_Default, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, string titleText, string headerText, string descriptionText, Exception exception)
        {
            ShowErrorDialog(@this, (IWin32Window)null, titleText, headerText, descriptionText, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, string titleText, string headerText, string descriptionText, Exception exception)
        {
            // The exception's Message becomes the error text, and the resource default is used
            // only when no exception is given. Example: ShowErrorDialog(host, (Exception)null)
            // arrives here and shows the default title, header, description and error text with a
            // null Exception.
            ShowErrorDialog(@this, owner, titleText, headerText, descriptionText, exception != null ? exception.Message : Resources.ErrorDialog_ErrorText_Default, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, string titleText, string headerText, string descriptionText, string errorText, Exception exception)
        {
            ShowErrorDialog(@this, null, titleText, headerText, descriptionText, errorText, exception);
        }

        public static void ShowErrorDialog(this IFormHost @this, IWin32Window owner, string titleText, string headerText, string descriptionText, string errorText, Exception exception)
        {
            // Every other ShowErrorDialog overload ends here. The dialog is disposed as soon as
            // the host's ShowDialog returns, which happens after the host has restored the
            // dialog's icon.
            using (var form = new ErrorDialog { Text = titleText, HeaderText = headerText, DescriptionText = descriptionText, ErrorText = errorText, Exception = exception })
            {
                @this.ShowDialog(owner, form);
            }
        }

        public static void ShowMessageDialog(this IFormHost @this, string messageText)
        {
            // As with the error overloads, the cast keeps null from being ambiguous between an
            // owner and a titleText.
            ShowMessageDialog(@this, (IWin32Window)null, messageText);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string messageText)
        {
            // Without an explicit picture, a message dialog uses the Information image and the
            // resource default title.
            ShowMessageDialog(@this, owner, Resources.MessageDialog_Text_Default, messageText, DialogImage.Information);
        }

        public static void ShowMessageDialog(this IFormHost @this, string messageText, DialogImage image)
        {
            ShowMessageDialog(@this, (IWin32Window)null, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string messageText, DialogImage image)
        {
            ShowMessageDialog(@this, owner, Resources.MessageDialog_Text_Default, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, string messageText, Image image)
        {
            // No cast is needed here: with five arguments, only the owner overload that takes an
            // Image fits.
            ShowMessageDialog(@this, null, Resources.MessageDialog_Text_Default, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string messageText, Image image)
        {
            ShowMessageDialog(@this, owner, Resources.MessageDialog_Text_Default, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, string titleText, string messageText)
        {
            ShowMessageDialog(@this, null, titleText, messageText);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string titleText, string messageText)
        {
            ShowMessageDialog(@this, owner, titleText, messageText, DialogImage.Information);
        }

        public static void ShowMessageDialog(this IFormHost @this, string titleText, string messageText, DialogImage image)
        {
            ShowMessageDialog(@this, null, titleText, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string titleText, string messageText, DialogImage image)
        {
            // The enum is converted to a bitmap first, so every ShowMessageDialog overload ends at
            // the Image version below.
            ShowMessageDialog(@this, owner, titleText, messageText, image.ToImage());
        }

        public static void ShowMessageDialog(this IFormHost @this, string titleText, string messageText, Image image)
        {
            ShowMessageDialog(@this, null, titleText, messageText, image);
        }

        public static void ShowMessageDialog(this IFormHost @this, IWin32Window owner, string titleText, string messageText, Image image)
        {
            using (var form = new MessageDialog { Text = titleText, MessageText = messageText, Image = image })
            {
                @this.ShowDialog(owner, form);
            }
        }

        /// <summary>
        /// Information is built from the system icon, giving a new bitmap on each call; the other
        /// three pictures come from the assembly's resources. A value outside the four names, such
        /// as (DialogImage)7, reaches the default branch and throws InvalidOperationException with
        /// the value formatted into the resource message.
        /// </summary>
        internal static Image ToImage(this DialogImage @this)
        {
            switch (@this)
            {
                case DialogImage.Information:
                    return SystemIcons.Information.ToBitmap();
                case DialogImage.Warning:
                    return Resources.MessageDialog_Image_Warning;
                case DialogImage.Error:
                    return Resources.MessageDialog_Image_Error;
                case DialogImage.Completion:
                    return Resources.MessageDialog_Image_Completion;
                default:
                    var message = string.Format(Resources.InvalidOperationException_Message_UnableToRetrievePredefinedImage, @this);
                    throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Pairs a generated enclosing form with the action, passed to the Disposable base, that
        /// holds the steps reversing Create.
        /// </summary>
        internal sealed class HostingForm : Disposable
        {
            private readonly Form form;

            private HostingForm(Form form, Action dispose)
                : base(dispose)
            {
                this.form = form;
            }

            public Form Form
            {
                get { return this.form; }
            }

            public static HostingForm Create(Control view)
            {
                var clientSize = view.Size; // save view size to later set client area size of form enclosing it
                var form = new CareSuiteForm { Controls = { view } };

                var formView = view as IFormViewControl;
                if (formView != null)
                {
                    // A view implementing IFormViewControl is handed its enclosing form here, and
                    // the cleanup clears that link before the form is disposed.
                    formView.SetForm(form);
                }

                // The client area is the saved view size plus the form's padding. Example: a
                // 400×300 view with 10 pixels of padding on each side gives a 420×320 client area.
                form.ClientSize = clientSize + form.Padding.Size;

                var minimumSize = view.MinimumSize;
                if (!minimumSize.IsEmpty)
                {
                    // MinimumSize measures the whole window, so the frame (form.Size −
                    // form.ClientSize) is added on top of the padding. Example: a 200×100 minimum,
                    // 20×20 total padding and a 16×39 frame give 236×159.
                    form.MinimumSize = view.MinimumSize + form.Padding.Size + (form.Size - form.ClientSize);
                }

                if (!view.MaximumSize.IsEmpty)
                {
                    // The maximum uses the same sum and is applied only when the view sets one.
                    form.MaximumSize = view.MaximumSize + form.Padding.Size + (form.Size - form.ClientSize);
                }

                PropertyValueOverride dockOverride = null;
                var dockOverriden = false;
                // A view already set to Fill is left alone. Otherwise Dock is overridden to Fill
                // so the view follows the form when it is resized. If the view has no Dock
                // property of type DockStyle, dockOverriden stays false and nothing is undone
                // later.
                if (view.Dock != DockStyle.Fill)
                {
                    dockOverriden = PropertyValueOverride.TryOverrideValue(view, "Dock", typeof(DockStyle), DockStyle.Fill, out dockOverride);
                }

                // The order matters: the form link is cleared first, then the view is removed so
                // that disposing the form does not also dispose it, then the form is disposed, and
                // finally the view's Dock is restored.
                return new HostingForm(form, () =>
                {
                    if (formView != null)
                    {
                        formView.ClearForm();
                    }

                    form.Controls.Remove(view);

                    form.Dispose();
                    if (dockOverriden)
                    {
                        dockOverride.Dispose();
                    }
                });
            }
        }
    }
}

/*
 * Shows forms on behalf of the host and gives each one the host's Icon first. All three entry
 * points route through EnterHostContext, which sets Icon through a PropertyValueOverride. Only
 * ShowDialog disposes that override, so the form's earlier icon comes back once the modal loop
 * returns. RunApplication and Show leave the host icon on the form.
 */
namespace Nokia.CareSuite.PlugIns.FormHost
{
    using System;
    using System.Windows.Forms;

    using Nokia.CareSuite.Generic.Primitives;
    using Nokia.CareSuite.PlugIns.FormHost.Primitives;

    public sealed class FormHost : IFormHost
    {
        public System.Drawing.Icon Icon { get; set; }

        public void RunApplication(Form mainForm)
        {
            if (mainForm == null)
            {
                throw new ArgumentNullException("mainForm");
            }

            this.EnterHostContext(mainForm);
            Application.Run(mainForm);
        }

        public void Show(IWin32Window owner, Form form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            this.EnterHostContext(form);
            form.Show(owner);
        }

        public DialogResult ShowDialog(IWin32Window owner, Form form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            // Disposing here either writes back the icon the form had before or resets Icon to its
            // default. When the form has no Icon property of that exact type, Disposable.None is
            // returned instead, so the using block needs no null check.
            using (this.EnterHostContext(form))
            {
                return form.ShowDialog(owner);
            }
        }

        private IDisposable EnterHostContext(Form form)
        {
            PropertyValueOverride iconOverride;
            if (!PropertyValueOverride.TryOverrideValue(form, "Icon", typeof(System.Drawing.Icon), this.Icon, out iconOverride))
            {
                return Disposable.None;
            }

            return iconOverride;
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.UI.Controls;
using Xunit;

namespace UIControls.Tests
{
    public class MessageAndErrorDialogTests
    {
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && match(found))
                {
                    return found;
                }

                T inner = Find(child, match);
                if (inner != null)
                {
                    return inner;
                }
            }

            return null;
        }

        /// <summary>
        /// Clicks a check box the way the mouse does; CheckBox has no PerformClick.
        /// </summary>
        private static void Click(CheckBox checkBox)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(checkBox, new object[] { EventArgs.Empty });
        }

        private static DialogResult ShowAndRun(Form dialog, Action action)
        {
            dialog.Shown += (sender, e) => dialog.BeginInvoke(action);
            return dialog.ShowDialog();
        }

        [Fact]
        public void ErrorDialogAsTheFormHostBuildsItShowsTheTextsAndTheExceptionAsDetails()
        {
            var error = new InvalidOperationException("The phone stopped answering.");
            using (var dialog = new ErrorDialog { Text = "Recovery", HeaderText = "An error has occurred", DescriptionText = "The operation could not be completed.", ErrorText = error.Message, Exception = error })
            {
                string message = null;
                bool detailsShown = false;
                DialogResult result = ShowAndRun(dialog, () =>
                {
                    message = Find<Label>(dialog, l => l.Visible).Text;
                    Click(Find<CheckBox>(dialog, c => c.Visible));
                    detailsShown = Find<TextBox>(dialog, t => t.Visible && t.Text.Contains(error.Message)) != null;
                    Find<Button>(dialog, b => b.Visible && b.DialogResult == DialogResult.OK).PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Contains("An error has occurred", message);
                Assert.Contains(error.Message, message);
                Assert.True(detailsShown);
            }
        }

        [Fact]
        public void MessageDialogShowsTheMessageWithItsPictureAndClosesWithOk()
        {
            using (var image = new Bitmap(32, 32))
            using (var dialog = new MessageDialog("Recovery succeeded.", "Recovery", image))
            {
                bool shown = false;
                DialogResult result = ShowAndRun(dialog, () =>
                {
                    shown = Find<Label>(dialog, l => l.Visible && l.Text == "Recovery succeeded.") != null
                        && Find<PictureBox>(dialog, p => p.Visible && p.Image == image) != null;
                    Find<Button>(dialog, b => b.Visible).PerformClick();
                });

                Assert.True(shown);
                Assert.Equal("Recovery", dialog.Text);
                Assert.Equal(DialogResult.OK, result);
            }
        }

        private static Bitmap PictureOfMessageDialog(Action show)
        {
            Bitmap picture = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<MessageDialog>().FirstOrDefault(d => d.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    picture = new Bitmap(dialog.Image);
                    dialog.Close();
                }
            };
            timer.Start();
            show();
            timer.Dispose();
            return picture;
        }

        [Fact]
        public void FormHostShowsAnInformationMessageWithAPictureOtherThanTheWarningPicture()
        {
            var host = new FormHost();
            using (var information = PictureOfMessageDialog(() => host.ShowMessageDialog("Type label", "The label was printed.")))
            using (var warning = PictureOfMessageDialog(() => host.ShowMessageDialog("Type label", "The printer is low on paper.", DialogImage.Warning)))
            {
                bool same = information.Size == warning.Size
                    && Enumerable.Range(0, information.Width * information.Height)
                        .All(i => information.GetPixel(i % information.Width, i / information.Width) == warning.GetPixel(i % warning.Width, i / warning.Width));

                Assert.False(same);
            }
        }

        private sealed class PlugInView : UserControl
        {
            public PlugInView()
            {
                Size = new Size(300, 200);
                Controls.Add(new Button { Text = "Retry", DialogResult = DialogResult.Retry });
            }
        }

        [Fact]
        public void FormHostShowsAPlugInViewAsADialogWithItsIconAndReturnsTheAnswer()
        {
            using (var icon = new Icon(SystemIcons.Information, 16, 16))
            using (var view = new PlugInView())
            {
                var host = new FormHost { Icon = icon };
                Icon shownIcon = null;
                view.VisibleChanged += (sender, e) =>
                {
                    if (view.Visible)
                    {
                        view.BeginInvoke(new Action(() =>
                        {
                            shownIcon = view.FindForm().Icon;
                            view.Controls.OfType<Button>().Single().PerformClick();
                        }));
                    }
                };

                DialogResult result = host.ShowDialog(view);

                Assert.Equal(DialogResult.Retry, result);
                Assert.Same(icon, shownIcon);
                Assert.Null(view.Parent);
            }
        }
    }
}

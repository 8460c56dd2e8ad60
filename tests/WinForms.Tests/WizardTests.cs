using System;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Wizard;
using Xunit;

namespace WinForms.Tests
{
    public class WizardTests
    {
        /// <summary>A wizard page whose state the test sets, as a plug-in's page would.</summary>
        private sealed class Page : UserControl, IWizardStep
        {
            private StepState stepState;

            public Page(string id, string previous, string next)
            {
                StepId = id;
                StepProgressLabel = id;
                PreviousStepId = previous;
                NextStepId = next;
            }

            public event EventHandler<StepStateChangedEventArgs> StepStateChanged;
            public event EventHandler<StepCompletedEventArgs> StepCompleted { add { } remove { } }
            public event EventHandler<WizardStepPresentationModeEventArgs> PresentationModeChanged { add { } remove { } }

            public IWizardController WizardController { get; set; }
            public string StepId { get; set; }
            public string StepHeaderLabel { get; set; }
            public string StepProgressLabel { get; set; }
            public string PreviousStepId { get; set; }
            public string NextStepId { get; set; }
            public bool CanContinueToNextStepIfFails { get; set; }

            public StepState StepState
            {
                get { return stepState; }
                set
                {
                    var old = stepState;
                    stepState = value;
                    StepStateChanged?.Invoke(this, new StepStateChangedEventArgs(this, old, value));
                }
            }

            public void Start() { StepState = StepState.Started; }
            public void Initialize() { }
            public void Deinitialize() { }
            public bool ValidateData() { return true; }
            public void SetDataToContoller() { }
        }

        private sealed class FailingExceptionService : IWizardExceptionService
        {
            public void ReportException(string exceptionSource, Exception exception) { throw exception; }
            public void ReportException(string exceptionSource, Exception exception, bool showToUser) { throw exception; }
        }

        [Fact]
        public void WizardMovesToTheNextPageAndFinishes()
        {
            WizardUI.ExceptionService = new FailingExceptionService();
            var controller = new WizardController();
            var first = new Page("first", null, "second");
            var second = new Page("second", "first", null);
            controller.AddStep(first);
            controller.AddStep(second);
            var finished = WizardState.Normal;
            controller.WizardFinished += (s, e) => finished = e.WizardState;

            using (var form = new Form { ShowInTaskbar = false })
            {
                var ui = new WizardUI { Dock = DockStyle.Fill, WizardController = controller };
                form.Controls.Add(ui);
                form.Show();
                ui.InitializeWizardUI();
                Assert.Same(first, controller.CurrentStep);

                first.StepState = StepState.Completed;
                ui.NextButton.PerformClick();
                Assert.Same(second, controller.CurrentStep);
                Assert.Equal(StepState.Started, second.StepState);

                second.StepState = StepState.Completed;
                controller.ReadyToFinish();
                ui.FinishButton.PerformClick();
                Assert.Equal(WizardState.CompletedSuccessfully, finished);
            }
        }

        [Fact]
        public void NextShowsAgainWhenTheUserGoesBackFromTheLastPage()
        {
            WizardUI.ExceptionService = new FailingExceptionService();
            var controller = new WizardController();
            var first = new Page("first", null, "second");
            var second = new Page("second", "first", null);
            controller.AddStep(first);
            controller.AddStep(second);

            using (var form = new Form { ShowInTaskbar = false })
            {
                var ui = new WizardUI { Dock = DockStyle.Fill, WizardController = controller };
                form.Controls.Add(ui);
                form.Show();
                ui.InitializeWizardUI();

                first.StepState = StepState.Completed;
                ui.NextButton.PerformClick();
                Assert.False(ui.NextButton.Visible);

                // The first page runs again when the user comes back to it.
                first.StepState = StepState.NotStarted;
                ui.BackButton.PerformClick();
                Assert.Same(first, controller.CurrentStep);
                Assert.Equal(StepState.Started, first.StepState);
                Assert.True(ui.NextButton.Visible);
                Assert.False(ui.NextButton.Enabled);
            }
        }
    }
}

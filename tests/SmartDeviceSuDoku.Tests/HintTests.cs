/*
 * Drives the hint screen from the play screen's hint button. The tests walk the solution with the
 * first, previous, next and last buttons, check the refusal while a wrong value stands, and check
 * that a later hint works after one the solver could not finish. All tests share the forms
 * Ui.Start builds once, so the constructor hides the hint form to give each test the same starting
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class HintTests
    {
        readonly frmAutoSolve hint;

        public HintTests()
        {
            Ui.Start();
            hint = FormCollection.autoSolveForm;
            hint.Hide();
        }

        List<string> AskHint(string game)
        {
            Ui.Play(game);
            // Returns the texts of any message boxes the click raised; an empty list means the
            // hint form opened without complaint.
            return Ui.Answering(() => Ui.Click(Ui.Get<ImgButton>(FormCollection.playForm, "btnHint")));
        }

        [Fact]
        public void HintStepsThroughTheSolutionToTheFullGrid()
        {
            Assert.Empty(AskHint(Ui.Easy));

            List<Step> steps = Ui.Get<List<Step>>(hint, "steps");
            SuDokuViewer viewer = Ui.Get<SuDokuViewer>(hint, "viewer");
            Assert.True(hint.Visible);
            Assert.Same(steps[0], viewer.step);
            // The screen shows the step's method name and its detail text.
            Assert.Equal(steps[0].SolvingMethod.ToString(), Ui.Get<LinkLabel>(hint, "lnkMethod").Text);
            Assert.Equal(steps[0].SolvingDetail, Ui.Get<Label>(hint, "lblMessage").Text);
            // Highlight value 1 marks the cells the step is about.
            Assert.Contains(1, steps[0].highlight.Cast<int>());

            Ui.Click(Ui.Get<Button>(hint, "btnNext"));
            Assert.Same(steps[1], viewer.step);
            Ui.Click(Ui.Get<Button>(hint, "btnLast"));
            Assert.Equal(Ui.EasyAnswer, Ui.Text(viewer.step.ToArray()));
            Assert.False(Ui.Get<Button>(hint, "btnNext").Enabled);
            Ui.Click(Ui.Get<Button>(hint, "btnPrevious"));
            // Previous from the last step goes back one, to steps[Count - 2].
            Assert.Same(steps[steps.Count - 2], viewer.step);
            Ui.Click(Ui.Get<Button>(hint, "btnFirst"));
            Assert.Same(steps[0], viewer.step);
            // At each end, the button that would go further is disabled.
            Assert.False(Ui.Get<Button>(hint, "btnPrevious").Enabled);
        }

        [Fact]
        public void HintIsRefusedWhileAWrongValueStands()
        {
            SuDokuViewer viewer = Ui.Play(Ui.Easy);
            Ui.SelectCell(viewer, 0, 0);
            // 5 at (0,0) is wrong, because the answer holds 4 there.
            Ui.PickValue(Ui.Get<ValueSelector>(FormCollection.playForm, "valueSelector"), 5);

            var texts = Ui.Answering(() => Ui.Click(Ui.Get<ImgButton>(FormCollection.playForm, "btnHint")));

            Assert.Equal(new[] { "Error input exist, can not calculate hint." }, texts);
            Assert.False(hint.Visible);
        }

        [Fact]
        public void AfterAPositionItCannotSolveTheNextHintWorks()
        {
            Assert.Equal(new[] { "This SuDoku problem can not be solve by this program yet!" }, AskHint(Ui.Hard));
            Assert.Equal(Ui.HardAnswer, Ui.Text(Ui.Get<SuDokuViewer>(FormCollection.playForm, "viewer").correctAnswer));
            // The failed hint leaves no progress bar showing.
            Assert.False(Ui.Get<LoadProgressBar>(hint, "loadProgress").Visible);

            Assert.Empty(AskHint(Ui.Easy));

            Assert.False(Ui.Get<LoadProgressBar>(hint, "loadProgress").Visible);
            Assert.Equal(Ui.EasyAnswer, Ui.Text(Ui.Get<List<Step>>(hint, "steps").Last().ToArray()));
        }
    }
}

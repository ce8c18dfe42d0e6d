/*
 * Drives the screen for typing in a game. Type builds the forms, opens the input screen, and
 * enters each nonzero digit of an 81-digit string by clicking its cell and then the digit. Start
 * presses the start button and collects any message boxes. A solvable game moves to the play
 * screen with its answer; a contradiction, or a game the solver cannot finish, keeps the input
 * screen open with a message.
 */
using System.Linq;
using System.Windows.Forms;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class InputGameTests
    {
        static SuDokuViewer Type(string game)
        {
            Ui.Start();
            frmInputGame form = FormCollection.inputGameForm;
            form.Show();
            form.InitForm();
            SuDokuViewer viewer = Ui.Get<SuDokuViewer>(form, "viewer");
            ValueSelector selector = Ui.Get<ValueSelector>(form, "valueSelector");
            for (int i = 0; i < 81; i++)
                if (game[i] != '0')
                {
                    // Index i maps row by row, so i 12 is row 1, column 3.
                    Ui.SelectCell(viewer, i / 9, i % 9);
                    Ui.PickValue(selector, game[i] - '0');
                }
            return viewer;
        }

        static System.Collections.Generic.List<string> Start()
        {
            return Ui.Answering(() => Ui.Click(Ui.Get<Button>(FormCollection.inputGameForm, "btnStart")));
        }

        [Fact]
        public void TypedGivensStartTheGameWithTheSolversAnswer()
        {
            SuDokuViewer input = Type(Ui.Easy);
            Ui.SelectCell(input, 0, 0);
            Ui.PickValue(Ui.Get<ValueSelector>(FormCollection.inputGameForm, "valueSelector"), 5);
            // Picking the same digit again clears it, so (0,0) ends empty and the grid still
            // equals Easy.
            Ui.PickValue(Ui.Get<ValueSelector>(FormCollection.inputGameForm, "valueSelector"), 5);

            Assert.Empty(Start());

            SuDokuViewer viewer = Ui.Get<SuDokuViewer>(FormCollection.playForm, "viewer");
            Assert.Equal(Ui.Easy, Ui.Text(viewer.step.ToArray()));
            // hintMask holds 1 on each typed given and 0 on each hole.
            Assert.Equal(new string(Ui.Easy.Select(ch => ch == '0' ? '0' : '1').ToArray()), Ui.Text(viewer.step.hintMask));
            Assert.Equal(Ui.EasyAnswer, Ui.Text(viewer.correctAnswer));
            Assert.True(FormCollection.playForm.Visible);
            Assert.False(FormCollection.inputGameForm.Visible);
        }

        [Fact]
        public void AContradictionIsRefusedWithItsCellSelected()
        {
            // Row 1 holds 1 to 8 and column 9 holds a 9 below it: cell (1,9) has no digit left.
            SuDokuViewer viewer = Type("123456780" + "000000009" + new string('0', 63));

            var texts = Start();

            Assert.Single(texts);
            // The message names the cell 1-based, while the viewer selects it 0-based, as row 0,
            // column 8.
            Assert.Contains("(1,9)", texts[0]);
            Assert.Equal(0, viewer.CurrentRowID);
            Assert.Equal(8, viewer.CurrentColumnID);
            Assert.True(FormCollection.inputGameForm.Visible);
        }

        [Fact]
        public void AGameTheSolverCannotFinishIsRefused()
        {
            // Hard without its first row of givens has more than one solution.
            Type(new string('0', 9) + Ui.Hard.Substring(9));

            var texts = Start();

            Assert.Equal(new[] { "This game can not be solved." }, texts);
            Assert.True(FormCollection.inputGameForm.Visible);
        }
    }
}

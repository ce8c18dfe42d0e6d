/*
 * Plays the Easy game on the play screen through simulated clicks. The tests cover setting and
 * clearing values with undo and redo, toggling candidates and filling them with the auto-candidate
 * button, the colour of a wrong value while error marking is on, and the message when the grid is
 * full. Pixel paints the board into a bitmap so a cell's colour can be read.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class PlayTests
    {
        readonly frmPlay play;
        readonly SuDokuViewer viewer;
        readonly ValueSelector values;
        readonly CandidateSelector candidates;

        public PlayTests()
        {
            viewer = Ui.Play(Ui.Easy);
            play = FormCollection.playForm;
            values = Ui.Get<ValueSelector>(play, "valueSelector");
            candidates = Ui.Get<CandidateSelector>(play, "candidateSelector");
        }

        Cell Cell(int row, int col)
        {
            return viewer.step.Board[row, col];
        }

        Color Pixel(int row, int col)
        {
            // Calls the protected OnPaint directly into a bitmap the size of the board, then reads
            // a pixel 2 px inside the cell's top-left corner. Cells are 22 px wide with 2 px more
            // after each band of three, so column 4 is read at x 88 + 2 + 2 = 92.
            using (Bitmap bmp = new Bitmap(viewer.Width, viewer.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(viewer, new object[] { new PaintEventArgs(g, viewer.ClientRectangle) });
                return bmp.GetPixel(col * 22 + col / 3 * 2 + 2, row * 22 + row / 3 * 2 + 2);
            }
        }

        [Fact]
        public void ValuesAreSetClearedUndoneAndRedone()
        {
            ImgButton undo = Ui.Get<ImgButton>(play, "btnUndo");
            // The loaded game is not an undoable step, so undo starts disabled and is disabled
            // again once both moves are undone.
            Assert.False(undo.Enabled);

            Ui.SelectCell(viewer, 0, 0);
            Ui.PickValue(values, 4);
            Assert.Equal(4, Cell(0, 0).Value);
            // Picking the same digit twice clears the cell.
            Ui.PickValue(values, 4);
            Assert.Equal(0, Cell(0, 0).Value);

            Ui.Click(undo);
            Assert.Equal(4, Cell(0, 0).Value);
            Ui.Click(undo);
            Assert.Equal(0, Cell(0, 0).Value);
            Assert.False(undo.Enabled);
            Ui.Click(Ui.Get<ImgButton>(play, "btnRedo"));
            Assert.Equal(4, Cell(0, 0).Value);

            Ui.SelectCell(viewer, 0, 2);
            // (0,2) holds the given 3, so no value can be picked there.
            Assert.False(values.Enabled);
        }

        [Fact]
        public void CandidatesAreToggledAndFilledByTheAutoCandidateButton()
        {
            Ui.SelectCell(viewer, 0, 0);
            Ui.PickCandidate(candidates, 7);
            Assert.Equal(new[] { 7 }, Cell(0, 0).Candidates);
            Ui.PickCandidate(candidates, 7);
            Assert.Empty(Cell(0, 0).Candidates);

            Ui.Click(Ui.Get<ImgButton>(play, "btnAutoCandidate"));
            // Auto-candidate fills (0,0) with 4 and 5, and the candidate selector shows the same
            // set.
            Assert.Equal(new[] { 4, 5 }, Cell(0, 0).Candidates.OrderBy(c => c));
            Assert.Equal(new[] { 4, 5 }, candidates.candidates.OrderBy(c => c));

            Ui.Click(Ui.Get<ImgButton>(play, "btnUndo"));
            // One undo reverses the whole auto-candidate fill.
            Assert.Empty(Cell(0, 0).Candidates);
        }

        [Fact]
        public void WrongValuesAreMarkedWhileTheCheckboxIsOn()
        {
            // Selecting (1,1) first keeps (0,0) from being drawn as the selected cell, so its
            // pixel shows only its own state.
            Ui.SelectCell(viewer, 1, 1);
            Color right = Pixel(0, 0);
            Ui.SelectCell(viewer, 0, 0);
            Ui.PickValue(values, 5);
            Ui.SelectCell(viewer, 1, 1);
            Color wrong = Pixel(0, 0);

            Ui.Click(Ui.Get<CheckBox>(play, "chkHighLightErrorCell"));
            Color unmarked = Pixel(0, 0);
            // The second click turns marking back on, restoring the checkbox on the form the other
            // tests share.
            Ui.Click(Ui.Get<CheckBox>(play, "chkHighLightErrorCell"));

            Assert.NotEqual(right, wrong);
            Assert.Equal(right, unmarked);
        }

        [Fact]
        public void AFinishedGridSaysOK()
        {
            var texts = Ui.Answering(() =>
            {
                for (int i = 0; i < 81; i++)
                    if (Ui.Easy[i] == '0')
                    {
                        Ui.SelectCell(viewer, i / 9, i % 9);
                        // Each hole gets the answer's digit; the last one completes the grid and
                        // raises the single OK box.
                        Ui.PickValue(values, Ui.EasyAnswer[i] - '0');
                    }
            });

            Assert.Equal(new[] { "OK" }, texts);
        }
    }
}

/*
 * Checks that a played game survives a trip to disk. The command list written by WriteToFile must
 * replay through LoadGame to the same values and candidates. Closing the play screen must write a
 * current game that the main menu's continue button reloads. Board renders each cell as its value
 * plus its sorted candidates, so two boards compare as strings.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class SaveLoadTests
    {
        readonly frmPlay play;
        readonly SuDokuViewer viewer;

        public SaveLoadTests()
        {
            viewer = Ui.Play(Ui.Easy);
            play = FormCollection.playForm;
        }

        // Each cell's value and its candidates in order.
        string Board()
        {
            return string.Join("|", viewer.step.Board.Cast<Cell>().Select(c => c.Value + ":" + string.Join("", c.Candidates.OrderBy(n => n))));
        }

        void SetValue(int row, int col, int value)
        {
            Ui.SelectCell(viewer, row, col);
            Ui.PickValue(Ui.Get<ValueSelector>(play, "valueSelector"), value);
        }

        [Fact]
        public void ASavedGameComesBackThroughLoadFromDisk()
        {
            CandidateSelector candidates = Ui.Get<CandidateSelector>(play, "candidateSelector");
            // Each action below writes one line: set and clear 4, add 4 and 5, remove 4,
            // auto-candidate, remove 8 from (0,1) where auto-candidate put it, and set 2 at (8,8).
            SetValue(0, 0, 4);
            SetValue(0, 0, 4);
            Ui.PickCandidate(candidates, 4);
            Ui.PickCandidate(candidates, 5);
            Ui.PickCandidate(candidates, 4);
            Ui.Click(Ui.Get<ImgButton>(play, "btnAutoCandidate"));
            Ui.SelectCell(viewer, 0, 1);
            Ui.PickCandidate(candidates, 8);
            SetValue(8, 8, 2);
            string board = Board();
            string file = Path.Combine(Path.GetTempPath(), "SuDokuTest.sudoku");
            Ui.Get<OperationCommands>(play, "cmds").WriteToFile(file);

            // Loading another game first ensures the state comes back from the file, not from the
            // board left on screen.
            play.LoadGame(Ui.Load(Ui.Hard).ToArray());
            play.LoadGame(file);

            Assert.Equal(board, Board());
            Assert.Equal(new[] { "LoadStep", "SetValue", "SetValue", "AddCandidate", "AddCandidate", "RemoveCandidate", "AutoCandidate", "RemoveCandidate", "SetValue" },
                File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split(':')[0]));
            // Replay leaves the last command's cell, (8,8), selected and its commands undoable.
            Assert.Equal(8, viewer.CurrentRowID);
            Assert.True(Ui.Get<ImgButton>(play, "btnUndo").Enabled);
        }

        [Fact]
        public void ClosingThePlayScreenSavesTheGameThatContinueReplays()
        {
            string current = Path.Combine(Path.GetDirectoryName(typeof(frmPlay).Assembly.Location), "CurrentGame.txt");
            // Removing the saved game first means continue starts disabled.
            File.Delete(current);
            Button btnContinue = Ui.Get<Button>(FormCollection.mainForm, "btnContinue");
            FormCollection.mainForm.RefreshBtnState();
            Assert.False(btnContinue.Enabled);

            play.Close();
            FormCollection.mainForm.RefreshBtnState();
            Assert.True(btnContinue.Enabled);
            Assert.False(play.Visible);
            Ui.Click(btnContinue);
            Assert.Equal(Ui.Easy, Ui.Text(viewer.step.ToArray()));

            SetValue(0, 0, 4);
            play.Close();
            // Loading Hard after closing shows that continue reads the saved file, which holds
            // Easy with 4 at (0,0), not the board on screen.
            play.LoadGame(Ui.Load(Ui.Hard).ToArray());
            Ui.Click(btnContinue);

            Assert.True(play.Visible);
            Assert.Equal(4, viewer.step.Board[0, 0].Value);
            Assert.Equal(Ui.EasyAnswer, Ui.Text(viewer.correctAnswer));
        }
    }
}

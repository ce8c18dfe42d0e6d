/*
 * Checks the game generator and the generate screen. IsSolution tests a full 81-digit grid.
 * RefusingSolver makes the generator's second step keep nothing, so the hole count shows what the
 * first step alone digs. The last test drives each level through the form and checks the game
 * handed to the play screen against its answer and against its level's solver.
 */
using System.Linq;
using System.Windows.Forms;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class GenGameTests
    {
        // Every row, column and box of a complete grid holds 1 to 9.
        static bool IsSolution(string grid)
        {
            for (int unit = 0; unit < 9; unit++)
            {
                string row = "", col = "", box = "";
                for (int k = 0; k < 9; k++)
                {
                    row += grid[unit * 9 + k];
                    col += grid[k * 9 + unit];
                    // The box unit takes cell k of box number unit: unit 4 with k 5 is row 3+1,
                    // column 3+2, index 41.
                    box += grid[(unit / 3 * 3 + k / 3) * 9 + unit % 3 * 3 + k % 3];
                }
                foreach (string cells in new[] { row, col, box })
                    if (new string(cells.OrderBy(ch => ch).ToArray()) != "123456789")
                        return false;
            }
            return true;
        }

        // Refuses every removal of the second step, so a game keeps just the first step's holes.
        class RefusingSolver : IGameSolver
        {
            public void TrySolve(Step step) { }
            public bool CanSolve(Step step) { return false; }
            public bool WillOutOfCandidate(Step step, out ResolveStatus resolveStatus) { resolveStatus = null; return true; }
        }

        [Fact]
        public void AGeneratorUsedAgainDigsAsManyHolesAsANewOne()
        {
            // The first step takes out 22 symmetric pairs of hints: 43 holes, or 44.
            GameGenerator generator = new GameGenerator();
            // The same generator runs four times, so any state it kept between calls would show as
            // a different hole count.
            for (int game = 0; game < 4; game++)
                Assert.InRange(generator.Generate(new RefusingSolver()).Cast<int>().Count(v => v == 0), 43, 44);
        }

        [Fact]
        public void EachLevelOpensAGameItsSolverCanSolveWithItsAnswer()
        {
            Ui.Start();
            frmGenGame form = FormCollection.genGameForm;
            // Ordered like the level combo box's entries, so solvers[level] matches SelectedIndex.
            IGameSolver[] solvers = { BeginnerGameSolver.GetSolver(), EasyGameSolver.GetSolver(), MediumGameSolver.GetSolver(),
                TrickyGameSolver.GetSolver(), FiendishGameSolver.GetSolver(), DiabolicalGameSolver.GetSolver() };
            for (int level = 0; level < 6; level++)
            {
                form.Show();
                form.InitForm();
                Ui.Get<ComboBox>(form, "cboLevel").SelectedIndex = level;

                Ui.Click(Ui.Get<Button>(form, "btnGenerate"));

                ListBox.ObjectCollection messages = Ui.Get<ListBox>(form, "lstMessage").Items;
                Assert.Equal("Generating Complete game grid...", messages[0]);
                Assert.Contains("Second step processing...", messages.Cast<string>());
                SuDokuViewer viewer = Ui.Get<SuDokuViewer>(FormCollection.playForm, "viewer");
                string question = Ui.Text(viewer.step.ToArray());
                string answer = Ui.Text(viewer.correctAnswer);
                Assert.True(IsSolution(answer));
                // Every given of the question must equal the answer's digit in that cell.
                Assert.All(Enumerable.Range(0, 81).Where(i => question[i] != '0'), i => Assert.Equal(question[i], answer[i]));
                // The game is solved again from a fresh step, so the level's solver has to finish
                // it on its own.
                Assert.True(solvers[level].CanSolve(Ui.Load(question)));
                // Generating hands the game to the play screen and hides the generate form.
                Assert.True(FormCollection.playForm.Visible);
                Assert.False(form.Visible);
            }
        }
    }
}

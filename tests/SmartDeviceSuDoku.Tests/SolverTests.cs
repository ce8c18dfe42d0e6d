/*
 * Checks solving strategies on small hand-built boards. The tests cover the diabolical solver
 * against the tricky one on Hard, the row and column forms of the fish strategy, Nishio's removal
 * of a candidate that empties another cell, the difficulty score of a full grid, and the naked and
 * hidden pairs of HintPairsStrategy. Cells lists the cells still holding a candidate in row-major
 * order, which the fish test relies on when comparing coordinates.
 */
using System.Collections.Generic;
using System.Linq;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class SolverTests
    {
        static IEnumerable<Cell> Cells(Step step, int candidate)
        {
            return step.Board.Cast<Cell>().Where(c => c.Candidates.Contains(candidate));
        }

        [Fact]
        public void DiabolicalSolvesWhatTheTrickySolverCannot()
        {
            // The two solvers get separate loaded steps, since CanSolve fills in the step it is
            // given.
            Assert.False(TrickyGameSolver.GetSolver().CanSolve(Ui.Load(Ui.Hard)));

            Step step = Ui.Load(Ui.Hard);
            Assert.True(DiabolicalGameSolver.GetSolver().CanSolve(step));
            Assert.Equal(Ui.HardAnswer, Ui.Text(step.ToArray()));
        }

        [Fact]
        public void FishyStrategiesRemoveTheCandidateOnlyOutsideTheirFish()
        {
            // 5 stands in rows 2 and 5 only at columns 3 and 7: an X-Wing in rows.
            Step inRows = new Step();
            // inCols mirrors inRows: columns 1 and 4 (0-based) keep 5 only in rows 2 and 6, so
            // only the column form of the strategy should find it.
            Step inCols = new Step();
            for (int i = 0; i < 9; i++)
                if (i != 2 && i != 6)
                {
                    inRows.Board[1, i].Candidates.Remove(5);
                    inRows.Board[4, i].Candidates.Remove(5);
                    inCols.Board[i, 1].Candidates.Remove(5);
                    inCols.Board[i, 4].Candidates.Remove(5);
                }

            // The row form finds no fish in the column layout.
            Assert.Equal(Status.CanNotResolve, new FishyInRowStrategy().Solve(inCols).status);
            Assert.Equal(Status.Successed, new FishyInRowStrategy().Solve(inRows).status);
            Assert.Equal(Status.Successed, new FishyInColStrategy().Solve(inCols).status);

            Assert.Equal(SolveMethod.XWings, inRows.SolvingMethod);
            Assert.Equal(new[] { "1,2", "1,6", "4,2", "4,6" }, Cells(inRows, 5).Where(c => c.ColID == 2 || c.ColID == 6).Select(c => c.RowID + "," + c.ColID));
            Assert.Equal(new[] { "2,1", "2,4", "6,1", "6,4" }, Cells(inCols, 5).Where(c => c.RowID == 2 || c.RowID == 6).Select(c => c.RowID + "," + c.ColID));
            // All 81 cells start holding 5. The setup clears 7 in each of two rows, and the
            // strategy clears 7 in each of the two fish columns: 81 - 14 - 14 = 53.
            Assert.Equal(81 - 14 - 14, Cells(inRows, 5).Count());
            Assert.Equal(81 - 14 - 14, Cells(inCols, 5).Count());
        }

        [Fact]
        public void NishioRemovesACandidateThatRunsACellOutOfCandidates()
        {
            // Cell (1,1) may be 8 or 4, but 8 would leave cell (1,2), whose only digit is 8, with none.
            Step step = Ui.Load(Ui.EasyAnswer);
            // Both cleared cells get their candidates by hand; the rest of the grid stays solved.
            step.Board[0, 0].Value = 0;
            step.Board[0, 1].Value = 0;
            step.Board[0, 0].Candidates.AddRange(new[] { 8, 4 });
            step.Board[0, 1].Candidates.Add(8);

            Assert.Equal(Status.Successed, new NishioStrategy().Solve(step).status);
            Assert.Equal(SolveMethod.Nishio, step.SolvingMethod);
            Assert.Equal(new[] { 4 }, step.Board[0, 0].Candidates);
            // With 8 gone there is nothing left to remove, so a second run fails.
            Assert.Equal(Status.CanNotResolve, new NishioStrategy().Solve(step).status);
        }

        [Fact]
        public void AFinishedGridHasNoStepsToScore()
        {
            // A full grid has no empty cell and so no solving steps, which scores 0.
            Assert.Equal(0, DiabolicalHintGameSolver.GetSolver().DifficultyScore(Ui.Load(Ui.EasyAnswer)));
        }

        [Fact]
        public void HintPairsFindNakedAndHiddenPairs()
        {
            // Naked: the first two cells of row 0 keep only 1 and 2, and each other cell keeps 1
            // to 9.
            Step naked = new Step();
            naked.Board[0, 0].Candidates.RemoveAll(n => n > 2);
            naked.Board[0, 1].Candidates.RemoveAll(n => n > 2);
            Step hidden = new Step();
            for (int i = 0; i < 9; i++)
                hidden.Board[0, i].Candidates.RemoveAll(n => (i == 3 || i == 4) ? n > 2 && n < 5 : n < 3);

            Step nakedStep, hiddenStep;
            Assert.Equal(Status.Successed, new HintPairsStrategy().Solve(naked, out nakedStep).status);
            Assert.Equal(Status.Successed, new HintPairsStrategy().Solve(hidden, out hiddenStep).status);

            Assert.Equal(SolveMethod.NakedPairs, nakedStep.SolvingMethod);
            Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, nakedStep.Board[0, 8].Candidates);
            Assert.Equal(new[] { 1, 2 }, nakedStep.RemovedCandidate[0, 8]);
            // The pair's cells are marked 1 and the rest of the row 2.
            Assert.Equal(new[] { 1, 1, 2, 2, 2, 2, 2, 2, 2 }, Enumerable.Range(0, 9).Select(i => nakedStep.highlight[0, i]));
            // The strategy works on a clone, so the step passed in keeps all nine candidates.
            Assert.Equal(9, naked.Board[0, 8].Candidates.Count);
            Assert.Equal(SolveMethod.HidenPairs, hiddenStep.SolvingMethod);
            Assert.Equal(new[] { 1, 2 }, hiddenStep.Board[0, 3].Candidates);
            Assert.Equal(new[] { 1, 2 }, hiddenStep.Board[0, 4].Candidates);
        }
    }
}

/*
 * For each unfilled cell with exactly two candidates, plays out both values on separate copies of
 * the step with the easy solver. When both copies place the same value in the same previously
 * empty cell, that value is written into the real step. The first agreement found ends the search,
 * so at most one value is placed per call. Results pass between the methods through the
 * sameValuePoint and candidate fields.
 */
namespace SuDoku
{
    using System.Collections.Generic;

    /// <summary>
    /// Forcing chains: try both values of a two-candidate cell and keep a value both outcomes agree on.
    /// </summary>
    public class ForceChainsStrategy : IStrategy
    {
        private List<Coordinate> twoPossibleValuePoints = new List<Coordinate>();
        private Coordinate sameValuePoint = new Coordinate(-1, -1);
        private int candidate;
        private Step step;

        #region IStrategy 成员

        public ResolveStatus Solve(Step step)
        {
            this.step = step;

            twoPossibleValuePoints.Clear();
            FindTwoPossibleValuePoints();

            int firstValue, secondValue;
            foreach (Coordinate point in twoPossibleValuePoints)
            {
                // Candidates[0] and Candidates[1] are the two choices, since only cells with
                // exactly two candidates were collected.
                firstValue = step.Board[point.RowID, point.ColID].Candidates[0];
                secondValue = step.Board[point.RowID, point.ColID].Candidates[1];

                if (ResultToSameValue(point, firstValue, secondValue))
                {
                    step.Board[sameValuePoint.RowID, sameValuePoint.ColID].Value = candidate;
                    step.RemoveUnPossiableCandidates();
                    step.SolvingMethod = SolveMethod.ForceChains;
                    return new ResolveStatus(Status.Successed);
                }
            }

            return new ResolveStatus(Status.CanNotResolve);
        }

        private bool ResultToSameValue(Coordinate p, int c1, int c2)
        {
            Step firstStep = step.Clone() as Step;
            Step secondStep = step.Clone() as Step;

            firstStep.Board[p.RowID, p.ColID].Value = c1;
            secondStep.Board[p.RowID, p.ColID].Value = c2;

            // Every cell filled on the first copy, including the trial cell, is marked in the
            // hintMask of both copies. After solving, a 0 in the mask means the solver filled the
            // cell, so the trial cell and values placed earlier are never reported as agreements.
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (firstStep.Board[i, j].HasValue)
                    {
                        firstStep.hintMask[i, j] = 1;
                        secondStep.hintMask[i, j] = 1;
                    }

            IGameSolver solver = EasyGameSolver.GetSolver();
            solver.TrySolve(firstStep);
            solver.TrySolve(secondStep);

            // Scans row by row and stops at the first cell filled on both branches with the same
            // value. Example: if trying 3 and 8 at (0,0) both lead to 5 at (4,6), then (4,6) gets
            // 5.
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (firstStep.hintMask[i, j] == 0 && firstStep.Board[i, j].HasValue && secondStep.Board[i, j].HasValue
                        && firstStep.Board[i, j].Value == secondStep.Board[i, j].Value)
                    {
                        sameValuePoint.RowID = i;
                        sameValuePoint.ColID = j;
                        candidate = firstStep.Board[i, j].Value;
                        return true;
                    }

            return false;
        }

        private void FindTwoPossibleValuePoints()
        {
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (!step.Board[i, j].HasValue && step.Board[i, j].Candidates.Count == 2)
                        twoPossibleValuePoints.Add(new Coordinate(i, j));
        }

        #endregion
    }
}

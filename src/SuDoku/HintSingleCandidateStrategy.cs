/*
 * Hint strategy that, scanning row by row, fills the first cell whose candidate list has exactly
 * one entry. It works on a clone, so the caller's step is left unchanged.
 */
namespace SuDoku
{
    using System;

    public class HintSingleCandidateStrategy : IHintStrategy
    {
        #region IHintStrategy 成员

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            newStep = step.Clone() as Step;
            // Runs before any cell of the clone is changed.
            newStep.BackupOriginalBoard();

            for (int rowID = 0; rowID < 9; rowID++)
                for (int colID = 0; colID < 9; colID++)
                    if (newStep.Board[rowID, colID].Candidates.Count == 1)
                    {
                        int value = newStep.Board[rowID, colID].Candidates[0];
                        // Marks the filled cell in the clone's highlight map so the hint can point
                        // at it.
                        newStep.highlight[rowID, colID] = 1;
                        newStep.Board[rowID, colID].Value = value;

                        newStep.RemoveUnPossiableCandidates();
                        newStep.SolvingMethod = SolveMethod.SingleCandidate;
                        // Row and column are shown 1-based, so cell [0,4] reads as (1,5).
                        newStep.SolvingDetail = String.Format("Cell ({0},{1}) has only one candidate left: {2}", rowID + 1, colID + 1, value);
                        return new ResolveStatus(Status.Successed);
                    }

            // Reached only when no cell has a single candidate.
            return new ResolveStatus(Status.CanNotResolve);
        }

        #endregion
    }
}

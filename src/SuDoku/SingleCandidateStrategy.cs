/*
 * Sets the value of every cell whose candidate list has exactly one entry in a single sweep, then
 * prunes candidates by the placed values and tags the step SingleCandidate. Unlike the hint
 * strategies, it changes the given step in place and returns no new step.
 */
namespace SuDoku
{
    public class SingleCandidateStrategy : IStrategy
    {
        /// <summary>
        /// Fills every cell that has a single candidate left
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns> system genarated obj
        public ResolveStatus Solve(Step step)
        {
            bool filled = false;
            Cell cell;

            Cell[,] board = step.Board;
            int upperI = board.GetUpperBound(0);
            int upperJ = board.GetUpperBound(1);
            int lowerI = board.GetLowerBound(0);

            for (int i = lowerI; i <= upperI; i++)
            {
                int lowerJ = board.GetLowerBound(1);
                for (int j = lowerJ; j <= upperJ; j++)
                {
                    cell = board[i, j];
                    if (cell.Candidates.Count == 1)
                    {
                        cell.Value = cell.Candidates[0];
                        filled = true;
                    }
               }
            }

            if (filled)
            {
                step.SolvingMethod = SolveMethod.SingleCandidate;
                // Pruning runs once after the sweep, not after each placement.
                step.RemoveUnPossiableCandidates();
                return new ResolveStatus(Status.Successed);
            }
            return new ResolveStatus(Status.CanNotResolve);
        }
    }
}

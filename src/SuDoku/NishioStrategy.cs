/*
 * Eliminates one candidate per call by trial. For each empty cell and each of its candidates, it
 * sets the value on a clone and runs the Easy solver's WillOutOfCandidate check. The first
 * candidate that fails the check is removed from the real step.
 */
namespace SuDoku
{
    /// <summary>
    /// Nishio: place a candidate on a copy; if the copy runs a cell out of candidates, the candidate is wrong.
    /// </summary>
    public class NishioStrategy : IStrategy
    {
        #region IStrategy 成员

        public ResolveStatus Solve(Step step)
        {
            IGameSolver solver = EasyGameSolver.GetSolver();
            ResolveStatus resolveStatus;

            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                {
                    if (step.Board[i, j].HasValue)
                        continue;

                    foreach (int candidate in step.Board[i, j].Candidates)
                    {
                        Step tryStep = step.Clone() as Step;
                        tryStep.Board[i, j].Value = candidate;

                        // A false result is read as the trial running some cell out of candidates,
                        // the same reading the input form uses.
                        if (!solver.WillOutOfCandidate(tryStep, out resolveStatus))
                        {
                            // The method returns right after this removal, so the loop over
                            // Candidates never continues after the list has changed.
                            step.Board[i, j].RemoveCandidate(candidate);
                            step.SolvingMethod = SolveMethod.Nishio;
                            return new ResolveStatus(Status.Successed);
                        }
                    }
                }

            return new ResolveStatus(Status.CanNotResolve);
        }

        #endregion
    }
}

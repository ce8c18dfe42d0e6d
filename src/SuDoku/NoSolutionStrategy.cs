/*
 * Strategy that always returns NoSolution, placed last in the shown solvers' lists to end a
 * search.
 */
namespace SuDoku
{
    public class NoSolutionStrategy : IStrategy
    {
        public NoSolutionStrategy()
        {
        }

        public ResolveStatus Solve(Step step)
        {
            return new ResolveStatus(Status.NoSolution);
        }
    }
}

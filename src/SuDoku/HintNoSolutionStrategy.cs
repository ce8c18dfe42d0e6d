/*
 * Fallback hint strategy that returns the same step unchanged and reports NoSolution.
 */
namespace SuDoku
{
    public class HintNoSolutionStrategy : IHintStrategy
    {
        public ResolveStatus Solve(Step step, out Step newStep)
        {
            newStep = step;
            return new ResolveStatus(Status.NoSolution);
        }
    }
}

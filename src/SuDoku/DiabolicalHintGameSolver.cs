/*
 * Provides the hint solver for the hardest level as one shared instance. Its strategy list runs
 * from single candidates through row-based fish patterns and ends with a strategy that reports
 * NoSolution for any step.
 */
namespace SuDoku
{
    public class DiabolicalHintGameSolver : AbstractHintGameSolver
    {
        private static DiabolicalHintGameSolver solver = null;

        /// <summary>
        /// Creates the instance lazily on the first call, and every later call returns that same
        /// object.
        /// </summary>
        public static DiabolicalHintGameSolver GetSolver()
        {
            if (solver == null)
                solver = new DiabolicalHintGameSolver();
            return solver;
        }

        /// <summary>
        /// Protected, so outside code has to go through GetSolver to get a solver.
        /// </summary>
        protected DiabolicalHintGameSolver()
        {
        }

        protected override void InitResolvers()
        {
            Strategies.Add(new HintSingleCandidateStrategy());
            Strategies.Add(new HintSinglePositionStrategy());
            Strategies.Add(new HintCandidateLineStrategy());
            Strategies.Add(new HintMultiLinesInRowStrategy());
            Strategies.Add(new HintMultiLinesInColStrategy());
            Strategies.Add(new HintPairsStrategy());
            Strategies.Add(new HintTriplesStrategy());
            Strategies.Add(new HintFishyInRowStrategy());
            // HintNoSolutionStrategy, added last, returns NoSolution whatever step it is given.
            Strategies.Add(new HintNoSolutionStrategy());
        }
    }
}

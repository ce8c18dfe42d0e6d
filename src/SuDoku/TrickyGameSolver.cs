/*
 * Smallest of the shown solver configurations: the single, line, pair and triple strategies
 * followed by NoSolutionStrategy, served as one lazily created shared instance.
 */
namespace SuDoku
{
    public class TrickyGameSolver : AbstractGameSolver
    {
        private static TrickyGameSolver solver = null;

        public static TrickyGameSolver GetSolver()
        {
            if (solver == null)
                solver =  new TrickyGameSolver();
            return solver;
        }

        protected TrickyGameSolver()
            : base()
        {

        }

        /// <summary>
        /// No fish, chain or Nishio strategies are included, so puzzles that need them end with
        /// NoSolution.
        /// </summary>
        protected override void InitResolvers()
        {
            Strategies.Add(new SingleCandidateStrategy());
            Strategies.Add(new SinglePositionStrategy());
            Strategies.Add(new CandidateLineStrategy());
            Strategies.Add(new MultiLinesStrategy());
            Strategies.Add(new PairsStrategy());
            Strategies.Add(new TriplesStrategy());
            Strategies.Add(new NoSolutionStrategy());
        }

    }
}

/*
 * Lazily created single solver whose strategy list is HintSingleCandidateStrategy followed by
 * HintNoSolutionStrategy, so each pass tries single candidates first.
 */
namespace SuDoku
{
    public class BeginnerHintGameSolver : AbstractHintGameSolver
    {
        public static BeginnerHintGameSolver GetSolver()
        {
            if (solver == null)
                solver = new BeginnerHintGameSolver();

            return solver;
        }

        private static BeginnerHintGameSolver solver = null;

        /// <summary>
        /// Protected, so instances come only from GetSolver or subclasses.
        /// </summary>
        protected BeginnerHintGameSolver()
        {
        }

        protected override void InitResolvers()
        {
            Strategies.Add(new HintSingleCandidateStrategy());
            Strategies.Add(new HintNoSolutionStrategy());
        }

   
    }
}

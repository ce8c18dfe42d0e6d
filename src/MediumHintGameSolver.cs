/*
 * Lazily created shared hint solver that registers four hint strategies in this order: single
 * candidate, single position, candidate lines and the no-solution check.
 */
namespace SuDoku
{
    public class MediumHintGameSolver : AbstractHintGameSolver
    {
        private static MediumHintGameSolver solver = null;

        public static MediumHintGameSolver GetSolver()
        {
            if (solver == null)
                solver = new MediumHintGameSolver();
            return solver;
        }

        /// <summary>
        /// Protected, so the instance comes only from GetSolver or from a subclass.
        /// </summary>
        protected MediumHintGameSolver()
        { 
        }

        protected override void InitResolvers()
        {
            Strategies.Add(new HintSingleCandidateStrategy());
            Strategies.Add(new HintSinglePositionStrategy());
            Strategies.Add(new HintCandidateLineStrategy());
            Strategies.Add(new HintNoSolutionStrategy());
        }
    }
}

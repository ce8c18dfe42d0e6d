/*
 * Solver configuration with eight strategies ending in the row and column fish checks, obtained as
 * one lazily created shared instance from GetSolver.
 */
namespace SuDoku
{
    class FiendishGameSolver : AbstractGameSolver
    {
        private static FiendishGameSolver solver = null;

        public static FiendishGameSolver GetSolver()
        {
            if (solver == null)
                solver = new FiendishGameSolver();
            return solver;
        }

        protected FiendishGameSolver()
            : base()
        {
    
        }

        /// <summary>
        /// NoSolutionStrategy is added last, so a pass where every earlier strategy returns
        /// CanNotResolve ends with NoSolution.
        /// </summary>
        protected override void InitResolvers()
        {
            Strategies.Add(new SingleCandidateStrategy());
            Strategies.Add(new SinglePositionStrategy());
            Strategies.Add(new CandidateLineStrategy());
            Strategies.Add(new MultiLinesStrategy());
            Strategies.Add(new PairsStrategy());
            Strategies.Add(new TriplesStrategy());
            Strategies.Add(new FishyInRowStrategy());
            Strategies.Add(new FishyInColStrategy());
            Strategies.Add(new NoSolutionStrategy());
        }

    }
}

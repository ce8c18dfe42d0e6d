/*
 * Has the largest of the shown strategy lists: it adds ForceChains and Nishio after the fish
 * strategies, and callers get one lazily created shared instance.
 */
namespace SuDoku
{
    class DiabolicalGameSolver : AbstractGameSolver
    {
        private static DiabolicalGameSolver solver = null;

        public static DiabolicalGameSolver GetSolver()
        {
            if (solver == null)
                solver = new DiabolicalGameSolver();
            return solver;
        }

        protected DiabolicalGameSolver()
            : base()
        {

        }

        /// <summary>
        /// Order matters here. The base loop restarts at the first entry after each success, so
        /// earlier entries are always retried before ForceChains and Nishio, and NoSolutionStrategy
        /// must stay last to stop the scan.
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
            Strategies.Add(new ForceChainsStrategy());
            Strategies.Add(new NishioStrategy());
            Strategies.Add(new NoSolutionStrategy());
        }
    }
}

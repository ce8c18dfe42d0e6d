/*
 * Lazily created shared solver that registers the single candidate, single position and
 * no-solution strategies, in that order; ForceChainsStrategy uses it to play out trial values.
 */
namespace SuDoku
{
    /// <summary>
    /// 简单游戏的解题器
    /// </summary>
    public class EasyGameSolver : AbstractGameSolver
    {
        private static EasyGameSolver solver = null;

        /// <summary>
        /// The first call creates the instance; later calls return the same one.
        /// </summary>
        public static EasyGameSolver GetSolver()
        {
            if (solver == null)
                solver = new EasyGameSolver();
            return solver;
        }

        protected EasyGameSolver()
        { 
        }

        protected override void InitResolvers()
        {
            this.Strategies.Add(new SingleCandidateStrategy());
            this.Strategies.Add(new SinglePositionStrategy());
            this.Strategies.Add(new NoSolutionStrategy());
        }
    }
}

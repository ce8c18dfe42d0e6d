/*
 * Medium-level solver with one shared instance created on the first GetSolver call. Its strategies
 * add single-position and candidate-line checks to single-candidate and no-solution.
 */
namespace SuDoku
{
	public class MediumGameSolver : AbstractGameSolver
	{
		private static MediumGameSolver solver = null;

		public static MediumGameSolver GetSolver()
		{
			if( solver == null )
				solver = new MediumGameSolver();
			return solver;
		}
		protected MediumGameSolver() 
		{}
		
		protected override void InitResolvers()
		{
			Strategies.Add( new SingleCandidateStrategy() );
			Strategies.Add( new SinglePositionStrategy() );
			Strategies.Add( new CandidateLineStrategy() );
			Strategies.Add( new NoSolutionStrategy() );

		}
	}
}

/*
 * Beginner-level solver: GetSolver creates one shared instance on its first call, and its strategy
 * list is filled with single-candidate and no-solution checks only.
 */
namespace SuDoku
{
	///<summary>
	///简单游戏解答算法（StragetyPattern的一个实现）
	///采用StrategyPattern结构
	///<remarks>
	///设计思想：
	///1、能够解的游戏供玩家挖洞使用
	///2、有一定的系统挖洞能力
	///特点：
	///	1、能够解答的题目非常有限
	///	2、算法简单，执行时间很短（本游戏设计中可以忽略不计）
	///</remarks>
	///</summary>
	public class BeginnerGameSolver : AbstractGameSolver
	{
		private static BeginnerGameSolver solver = null;

		#region instance function
		/// <summary>
		/// Every call after the first returns that same instance.
		/// </summary>
		public static BeginnerGameSolver GetSolver()
		{
			if( solver == null )
				solver = new BeginnerGameSolver();
			return solver;
		}
		protected BeginnerGameSolver() 
		{}
		
		protected override void InitResolvers()
		{
			Strategies.Add( new SingleCandidateStrategy() );
			Strategies.Add( new NoSolutionStrategy() );
		}
		#endregion
	}
}

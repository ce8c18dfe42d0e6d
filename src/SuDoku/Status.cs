/*
 * Result codes returned by strategies and solvers, and the technique labels a step records as its
 * SolvingMethod.
 */
namespace SuDoku
{
    public enum Status
    {
        Successed,
        CanNotResolve,
        NoSolution,
        OutOfCandidateError
    }

    /// <summary>
    /// 解题方法，按难度排列（AbstractHintGameSolver.DifficultyScore 累加其数值）。
    /// </summary>
    public enum SolveMethod
    {
        /// <summary>
        /// SingleCandidate has the value 0, so it adds nothing to a summed score, while Nishio has
        /// the value 12.
        /// </summary>
        SingleCandidate,
        SinglePosition,
        CandidateLines,
        MultiLines,
        NakedPairs,
        HidenPairs,
        NakedTriples,
        HidenTriples,
        XWings,
        Swordfish,
        Jellyfish,
        ForceChains,
        Nishio
    }
}

namespace SuDoku
{
    /// <summary>
    /// 解题策略：在 step 上直接消除候选数或填值。
    /// </summary>
    public interface IStrategy
    {
        ResolveStatus Solve(Step step);
    }

    /// <summary>
    /// 提示策略：在 step 的副本 newStep 上做一步，并说明这一步。
    /// </summary>
    public interface IHintStrategy
    {
        ResolveStatus Solve(Step step, out Step newStep);
    }

    public interface IGameSolver
    {
        void TrySolve(Step step);

        bool CanSolve(Step step);

        bool WillOutOfCandidate(Step step, out ResolveStatus resolveStatus);
    }

    public interface IHintGameSolver
    {
    }
}

/*
 * Drives a puzzle to completion by repeatedly asking an ordered list of hint strategies for the
 * next deduction. Subclasses fill Strategies in InitResolvers, which the base constructor calls,
 * so list order is priority order. Each pass starts again at the first strategy and moves to the
 * next only while a strategy reports CanNotResolve; a Successed result replaces the current step
 * with the strategy's new step. Solve records those steps and raises SolveProgress for some
 * methods, WillOutOfCandidate runs the same loop only to catch a candidate conflict, Hint returns
 * a single step, and DifficultyScore averages the method values of a full solve.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    /// <summary>
    /// Signature of the SolveProgress event; it carries no data, so a listener can only count
    /// calls.
    /// </summary>
    public delegate void SolveProgressHandler();

    public class AbstractHintGameSolver : IHintGameSolver
    {
        /// <summary>
        /// Raised through Progress once per recorded step whose method is SinglePosition,
        /// SingleCandidate, ForceChains or Nishio; the auto-solve form uses it to advance its
        /// progress bar.
        /// </summary>
        public event SolveProgressHandler SolveProgress;

        /// <summary>
        /// Tried in list order on every pass, so earlier entries win when several strategies could
        /// act.
        /// </summary>
        protected List<IHintStrategy> Strategies = new List<IHintStrategy>();

        public AbstractHintGameSolver()
        {
            // Virtual call from the base constructor: an override runs before the derived
            // constructor body, so it should only add entries to Strategies.
            InitResolvers();
        }

        /// <summary>
        /// Empty by default, so a bare instance has no strategies to try.
        /// </summary>
        protected virtual void InitResolvers()
        {
        }

        /// <summary>
        /// Checked whether step will get into confilct
        /// </summary>
        /// <param name="step"></param> required
        /// <param name="resolveStatus"></param> required
        /// <returns></returns> system genarated obj
        public bool WillOutOfCandidate(Step step, out ResolveStatus resolveStatus)
        {
            bool success = true;
            resolveStatus = null;

            // The caller's own step is snapshotted and pruned here; only later steps are the
            // strategies' new objects.
            step.BackupOriginalBoard();
            step.RemoveUnPossiableCandidates();
            try
            {
                // The loop ends once every cell holds a value.
                while (!IsFinalResult(step))
                {
                    Status status;
                    Step newStep;
                    int i = 0;
                    while (true)
                    {
                        // newStep is adopted only on Successed; on CanNotResolve the same step is
                        // offered to the next strategy.
                        status = Strategies[i].Solve(step, out newStep).status;
                        if (status == Status.CanNotResolve)
                            i += 1;
                        else if (status == Status.Successed)
                        {
                            step = newStep;
                            break;
                        }
                        else if (status == Status.NoSolution)
                        {
                            // NoSolution is treated as no conflict: the method reports true and
                            // leaves resolveStatus null.
                            return success;
                        }
                    }
                }
            }
            catch (OutOfCandidateException ex)
            {
                // A strategy threw because some cell ran out of candidates; the row and column of
                // that cell travel back in resolveStatus.
                resolveStatus = new ResolveStatus(Status.OutOfCandidateError);
                resolveStatus.ErrorRowID = ex.RowID;
                resolveStatus.ErrorColumnID = ex.ColID;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// checked whether step can be solved or not
        /// </summary>
        /// <param name="step"></param> required
        /// <param name="steps"></param> required
        /// <returns></returns> system genarated obj
        public bool Solve(Step step, out List<Step> steps)
        {
            // steps starts empty, so on a board that is already full it stays empty and Solve
            // returns true.
            steps = new List<Step>();         
            bool success = true;

            // Mutates the caller's step: its OriginalBoard is overwritten and candidates ruled out
            // by placed values are removed.
            step.BackupOriginalBoard();
            step.RemoveUnPossiableCandidates();

            while (!IsFinalResult(step))
            {
                Status status;
                Step newStep;
                int i = 0;
                while (true)
                {
                    status = Strategies[i].Solve(step, out newStep).status;
                    if (status == Status.CanNotResolve)
                        i += 1;
                    else if (status == Status.Successed)
                    {
                        steps.Add(newStep);
                        step = newStep;
                        // Only steps made by these four methods raise SolveProgress; steps from
                        // other methods are recorded silently.
                        if (newStep.SolvingMethod == SolveMethod.SinglePosition || newStep.SolvingMethod == SolveMethod.SingleCandidate || newStep.SolvingMethod == SolveMethod.ForceChains
                            || newStep.SolvingMethod == SolveMethod.Nishio)
                            Progress();
                        break;
                    }
                    else if (status == Status.NoSolution)
                    {
                        // NoSolution ends the solve at once with false; steps keeps the steps
                        // found before it.
                        success = false;
                        return success;
                    }
                }
            }

            return success;
        }

        public Step Hint(Step step)
        {
            // Works on a clone, so the caller's board and candidates are untouched.
            Step hintStep = (Step)step.Clone();

            Step theOne;

            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // Every empty cell is reset to the full 1 to 9 set, discarding any
                    // eliminations the caller had made, and is then pruned only by placed values.
                    if (!hintStep.Board[i, j].HasValue)
                    {
                        hintStep.Board[i, j].Candidates.Clear();
                        for (int candidate = 1; candidate <= 9; candidate++)
                            hintStep.Board[i, j].Candidates.Add(candidate);
                    }
                }
            }

            hintStep.RemoveUnPossiableCandidates();

            int s = 0;
            while (true)
            {
                // Strategies are tried in order until one succeeds; theOne is that strategy's new
                // step.
                if (Strategies[s++].Solve(hintStep, out theOne).status == Status.Successed)
                {
                    break;
                }
            }

            return theOne;
        }

        /// <summary>
        /// Runs a full Solve and discards the steps, so it mutates step just as Solve does.
        /// </summary>
        public bool CanSolve(Step step)
        {
            List<Step> steps;
            return Solve(step, out steps);
        }

        private bool IsFinalResult(Step step)
        {
            Cell cell;

            Cell[,] board = step.Board;
            // Reads the array bounds instead of assuming 9 by 9; the scan returns false at the
            // first empty cell.
            int upperI = board.GetUpperBound(0);
            int upperJ = board.GetUpperBound(1);
            int lowerI = board.GetLowerBound(0);

            for (int i = lowerI; i <= upperI; i++)
            {
                int lowerJ = board.GetLowerBound(1);
                for (int j = lowerJ; j <= upperJ; j++)
                {
                    cell = board[i, j];
                    if (!cell.HasValue)
                        return false;
                }
            }

            return true;
        }

        public int DifficultyScore(Step step)
        {
            List<Step> steps;
            // The return value is ignored: a failed solve is scored on the steps found before it
            // stopped.
            Solve(step, out steps);

            int totalScore = 0;
            foreach (Step nextStep in steps)
            {
                totalScore += (int)nextStep.SolvingMethod;
            }

            // Integer mean of the SolveMethod values, e.g. steps valued 2, 3 and 5 give 10 / 3 =
            // 3; with no steps the score is 0.
            return steps.Count == 0 ? 0 : totalScore / steps.Count;
        }

        private void Progress()
        {
            // No handler may be attached, hence the null check.
            if (SolveProgress != null)
                SolveProgress();
        }
    }
}

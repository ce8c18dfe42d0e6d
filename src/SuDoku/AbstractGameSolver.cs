/*
 * Runs an ordered list of solving strategies against a Step until every cell has a value.
 * Subclasses fill Strategies in InitResolvers, which the constructor calls. Each pass walks the
 * list from the first entry, moves on while a strategy returns CanNotResolve, and starts again
 * from the first entry after one succeeds. TrySolve, WillOutOfCandidate, CanSolve and
 * GetSolvingMethods share this loop and differ only in how they report the outcome, and each
 * changes the given Step in place.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    public class AbstractGameSolver : IGameSolver
    {
        protected List<IStrategy> Strategies = new List<IStrategy>();

        private SolveProgressHandler progressHandler;

        // 定義事件，事件成員實際上就是一個宣告為Private的SolveProgressHandler型別變數
        public event SolveProgressHandler SolveProgress
        {
            // Synchronized makes add and remove lock on the solver instance, so concurrent
            // subscriptions don't interleave on the delegate.
            [System.Runtime.CompilerServices.MethodImpl(
               System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { progressHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(
               System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { progressHandler -= value; }
        }

        protected AbstractGameSolver()
        {
            // This calls a virtual method from the base constructor, so a derived override runs
            // before the derived constructor body. The shown overrides only touch Strategies,
            // which its field initializer has already created.
            InitResolvers();
        }

        protected virtual void InitResolvers()
        {
        }

        public void TrySolve(Step step)
        {
            step.RemoveUnPossiableCandidates();

            // Any exception from a strategy ends the attempt silently, leaving the Step with
            // whatever was placed so far.
            try {

                while (!IsFinalResult(step))
                {
                    Status status;

                    int i = 0;
                    // The index only advances on CanNotResolve. The shown subclasses end the list
                    // with NoSolutionStrategy, whose NoSolution result returns before i can pass
                    // the end.
                    while (true)
                    {
                        status = Strategies[i].Solve(step).status;
                        if (status == Status.CanNotResolve)
                        {
                            i++;
                            continue;
                        }
                        if (status == Status.Successed) break;
                        if (status == Status.NoSolution) return;
                    }
                }
        
            
            }
            catch {
            }
        }

        public bool WillOutOfCandidate(Step step, out ResolveStatus resolveStatus)
        {
            // Returns true unless a strategy throws OutOfCandidateException; reaching NoSolution
            // or a full board both count as success, and resolveStatus then stays null.
            bool success = true;
            resolveStatus = null;
 
            try {
                step.RemoveUnPossiableCandidates();

                while (!IsFinalResult(step))
                {
                    Status status;

                    int i = 0;
                    while (true)
                    {
                        status = Strategies[i].Solve(step).status;
                        if (status == Status.CanNotResolve)
                        {
                            i++;
                            continue;
                        }
                        if (status == Status.Successed) break;
                        if (status == Status.NoSolution) return success;
                    }
                }

            } catch (OutOfCandidateException ex) {
                // Copies the row and column carried by the exception into the returned status.
                resolveStatus = new ResolveStatus(Status.OutOfCandidateError);
                resolveStatus.ErrorRowID = ex.RowID;
                resolveStatus.ErrorColumnID = ex.ColID;
                
                success = false;
            }
           
            return success;
        }

        public bool CanSolve(Step step)
        {
            bool success = true;

            step.RemoveUnPossiableCandidates();

            while (!IsFinalResult(step))
            {
                Status status;

                int i = 0;
                while (true)
                {
                    status = Strategies[i].Solve(step).status;
                    if (status == Status.CanNotResolve)
                    {
                        i++;
                        continue;
                    }
                    if (status == Status.Successed) {
                        // Raises SolveProgress once for each successful strategy application.
                        Progress();
                        break;
                    }

                    // Unlike the other loops, an OutOfCandidateError status also ends this search,
                    // returning false.
                    if (status == Status.NoSolution || status == Status.OutOfCandidateError) {
                        success = false;
                        return success;
                    }

                }
            }
  
            return success;
        }

        
        /// <summary>
        /// Scans every cell through the array's own bounds and returns true only when no cell lacks
        /// a value.
        /// </summary>
        private bool IsFinalResult(Step step)
        {
            Cell c;
            Cell[,] board = step.Board;

            int maxRow = board.GetUpperBound(0);
            int maxCol = board.GetUpperBound(1);

            for(int row = board.GetLowerBound(0); row <= maxRow; row++)
                for (int col = board.GetLowerBound(1); col <= maxCol; col++)
                {
                    c = board[row, col];
                    if (!c.HasValue)
                        return false;
                }
            return true;
        }

        private void Progress()  
        { 
            if (progressHandler != null)  
                progressHandler();  
        }

        /// <summary>
        /// Collects the distinct SolvingMethod values the Step records after each success, in the
        /// order they were first used. The list is empty when nothing succeeded before the search
        /// stopped or the board was full.
        /// </summary>
        public List<SolveMethod> GetSolvingMethods(Step step)
        {
            List<SolveMethod> methods = new List<SolveMethod>();

            step.RemoveUnPossiableCandidates();

            while (!IsFinalResult(step))
            {
                Status status;

                int i = 0;
                while (true)
                {
                    status = Strategies[i].Solve(step).status;
                    if (status == Status.CanNotResolve)
                    {
                        i++;
                        continue;
                    }
                    if (status == Status.Successed) {
                        if (!methods.Contains(step.SolvingMethod))
                            methods.Add(step.SolvingMethod);
                        break;
                    }

                    if (status == Status.NoSolution || status == Status.OutOfCandidateError) return methods;

                }
            }

            return methods;
        }

    }
}

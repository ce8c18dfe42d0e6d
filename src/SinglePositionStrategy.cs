/*
 * Places, on the step in place, every digit that has only one possible cell in a row, column or
 * box. For each digit 1 to 9 it builds candidateMap, then places values from the row checks, the
 * column checks and the box checks, in that order. After a row or column check that placed
 * something, RemoveUnPossiableCandidates runs and the map is rebuilt, so the next check works from
 * the updated board. Successed means at least one value was placed.
 */
namespace SuDoku
{
    using System;

    /// <summary>
    /// 宫内候选数为1，则该格子对应该候选数.
    /// http://www.learn-sudoku.com/single-position.html
    /// </summary>
    public class SinglePositionStrategy : IStrategy
    {
        /// <summary>
        /// The current digit where an unfilled cell allows it, 0 elsewhere.
        /// </summary>
        private int[,] candidateMap = new int[9, 9];
        private int candidate;
        private Step step;

        #region IStrategy 成员

        public ResolveStatus Solve(Step step)
        {
            this.step = step;

            bool canResolved = false;

            candidate = 1;
            while (candidate <= 9)
            {
                GenCandidateMap();
                if (CheckRowSinglePosition())
                {
                    canResolved = true;
                    step.RemoveUnPossiableCandidates();
                    GenCandidateMap();
                }
                if (CheckColumnSinglePosition())
                {
                    canResolved = true;
                    step.RemoveUnPossiableCandidates();
                    GenCandidateMap();
                }
                if (CheckBoxSinglePosition())
                {
                    canResolved = true;
                    // The map is not rebuilt here because the loop rebuilds it for the next digit.
                    step.RemoveUnPossiableCandidates();
                }

                candidate++;
            }

            if (canResolved)
            {
                step.SolvingMethod = SolveMethod.SinglePosition;
                return new ResolveStatus(Status.Successed);
            }
            else
                return new ResolveStatus(Status.CanNotResolve);
        }

        
        /// <summary>
        /// Every box with exactly one marked cell gets the digit, not only the first such box, and
        /// all boxes are read from the same map. Example: if digit 6 is marked only at (4,7) within
        /// its box, (4,7) is set to 6.
        /// </summary>
        private bool CheckBoxSinglePosition()
        {
            int count;
            int rowID = -1, colID = -1;
            bool result = false;

            for (int boxID = 0; boxID < 9; boxID++)
            {
                count = 0;
                foreach (Cell cell in step.Boxs[boxID])
                    if (candidateMap[cell.RowID, cell.ColID] == candidate)
                    {
                        count += 1;
                        rowID = cell.RowID;
                        colID = cell.ColID;
                    }

                if (count == 1)
                {
                    step.Board[rowID, colID].Value = candidate;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same counting for each column; rowID keeps the row of the last marked cell, which is the
        /// only one when the count is 1.
        /// </summary>
        private bool CheckColumnSinglePosition()
        {
            int count;
            int rowID = -1;
            bool result = false;

            //Col
            for (int colID = 0; colID < 9; colID++)
            {
                count = 0;
                for (int row = 0; row < 9; row++)
                    if (candidateMap[row, colID] == candidate)
                    {
                        count += 1;
                        rowID = row;
                    }

                if (count == 1)
                {
                    step.Board[rowID, colID].Value = candidate;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same counting for each row, keeping the column of the last marked cell.
        /// </summary>
        private bool CheckRowSinglePosition()
        {
            int count;
            int colID = -1;
            bool result = false;

            for (int rowID = 0; rowID < 9; rowID++)
            {
                count = 0;
                for (int col = 0; col < 9; col++)
                    if (candidateMap[rowID, col] == candidate)
                    {
                        count += 1;
                        colID = col;
                    }

                if (count == 1)
                {
                    step.Board[rowID, colID].Value = candidate;
                    result = true;
                }
            }

            return result;
        }

        private void GenCandidateMap()
        {
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (!step.Board[i, j].HasValue && step.Board[i, j].Candidates.Contains(candidate))
                        candidateMap[i, j] = candidate;
                    else
                        candidateMap[i, j] = 0;
        }


        #endregion
    }
}

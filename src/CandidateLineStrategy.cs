/*
 * For each digit from 1 to 9, looks in every box for a digit whose unfilled cells that allow it
 * all lie in one row or one column, and removes that digit from the same row or column outside the
 * box. Solve stores the step and the current digit in fields that the helper methods read, so the
 * helpers work only when called from inside its loop. The step is changed in place. Successed is
 * returned when at least one candidate was removed for any digit.
 */
namespace SuDoku
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///Claiming
    /// http://www.learn-sudoku.com/candidate-lines.html
    /// </summary>
    public class CandidateLineStrategy : IStrategy
    {
        /// <summary>
        /// Map for one digit: holds the current candidate where an unfilled cell allows it and 0
        /// elsewhere; GenCandidateMap rebuilds it for each digit.
        /// </summary>
        private int[,] candidateMap = new int[9, 9];
        private int candidate;
        private Step step;

        #region IStrategy 成员

        public ResolveStatus Solve(Step step)
        {
            this.step = step;

            bool canResolved = false;

            // Every digit is tried even after a success, so one call can remove candidates for
            // several digits.
            candidate = 1;
            while (candidate <= 9)
            {
                GenCandidateMap();
                if (CheckCandidateLine())
                    canResolved = true;

                candidate++;
            }


            if (canResolved)
            {
                step.SolvingMethod = SolveMethod.CandidateLines;
                return new ResolveStatus(Status.Successed);
            }
            else
                return new ResolveStatus(Status.CanNotResolve);
        }

        /// <summary>
        /// 宫内候选数在同行，则同行其他宫需要消除，宫内候选数在同列，则同列其他宫需要消除
        /// </summary>
        /// <returns></returns>
        private bool CheckCandidateLine()
        {
            bool result = false;
            int rowID, colID;

            // Example: if digit 4 is allowed only at (1,0) and (1,2) inside box 0, HasCandidateRow
            // yields row 1 and cells (1,3) to (1,8) lose 4. A box is checked for both a candidate
            // row and a candidate column.
            for (int boxID = 0; boxID < 9; boxID++)
            {
                if (HasCandidateRow(step.Boxs[boxID], out rowID))
                    if (RemoveOtherRowCandidates(boxID, rowID))
                        result = true;
                if (HasCandidateCol(step.Boxs[boxID], out colID))
                    if (RemoveOtherColCandidates(boxID, colID))
                        result = true;
            }

            return result;
        }

        /// <summary>
        /// Collects the distinct column indexes of unfilled cells in the box that allow the
        /// candidate, and returns true with that index only when exactly one column is found. An
        /// empty list, where the digit is placed or absent in the box, gives false and -1.
        /// </summary>
        private bool HasCandidateCol(Box box, out int colID)
        {
            List<int> hasCandidate = new List<int>();

            foreach (Cell cell in box)
            {
                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate) && !hasCandidate.Contains(cell.ColID))
                    hasCandidate.Add(cell.ColID);
            }

            if (hasCandidate.Count == 1)
            {
                colID = hasCandidate[0];
                return true;
            }
            else
            {
                colID = -1;
                return false;
            }
        }

        //消除列内其他宫候选数
        private bool RemoveOtherColCandidates(int boxID, int colID)
        {
            bool result = false;
            // Cells of the box are skipped so the candidate line itself keeps the digit; only
            // unfilled cells still holding the digit count as a change.
            foreach (Cell cell in step.Columns[colID])
            {
                if (step.Boxs[boxID].Contains(cell))
                    continue;

                if (!cell.HasValue && cell.Candidates.Contains(candidate))
                {
                    result = true;
                    cell.RemoveCandidate(candidate);
                }
            }

            return result;
        }


        /// <summary>
        /// Row version of HasCandidateCol: true only when every unfilled cell of the box that
        /// allows the candidate lies in one row.
        /// </summary>
        private bool HasCandidateRow(Box box, out int rowID)
        {
            List<int> hasCandidate = new List<int>();

            foreach (Cell cell in box)
            {
                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate) && !hasCandidate.Contains(cell.RowID))
                    hasCandidate.Add(cell.RowID);
            }

            if (hasCandidate.Count == 1)
            {
                rowID = hasCandidate[0];
                return true;
            }
            else
            {
                rowID = -1;
                return false;
            }
        }

        //消除行内其他宫候选数
        private bool RemoveOtherRowCandidates(int boxID, int rowID)
        {
            bool result = false;
            // Removes the candidate from unfilled cells of the row that lie outside the box;
            // returns true only if at least one cell actually lost it.
            foreach (Cell cell in step.Rows[rowID])
            {
                if (step.Boxs[boxID].Contains(cell))
                    continue;

                if (!cell.HasValue && cell.Candidates.Contains(candidate))
                {
                    result = true;
                    cell.RemoveCandidate(candidate);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills candidateMap for the current candidate field, so that field must be set first.
        /// </summary>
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

/*
 * Looks for a box in which every unsolved cell holding a given digit lies in one row or one
 * column, then removes that digit from the rest of that row or column outside the box. Solve
 * clones the step and keeps the clone and the current digit in fields that the helpers read, so
 * one instance should not run two solves at once. Digits are tried 1 to 9 and boxes 0 to 8; the
 * first box whose line removal deletes anything wins, and the clone carries the removals,
 * highlights and a message.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    public class HintCandidateLineStrategy : IHintStrategy
    {
        /// <summary>
        /// Shared with the helper methods for the duration of one Solve call.
        /// </summary>
        private int candidate;
        private Step newStep;

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            // Only the clone is changed; it is handed back through newStep even when nothing is
            // found.
            newStep = (Step)step.Clone();
            newStep.BackupOriginalBoard();

            this.newStep = newStep;
            for (candidate = 1; candidate <= 9; candidate++)
            {
                GenCandidateMap();
                if (CheckCandidateLine())
                    return new ResolveStatus(Status.Successed);
            }

            return new ResolveStatus(Status.CanNotResolve);
        }

        private bool CheckCandidateLine()
        {
            for (int i = 0; i < 9; i++)
            {
                int rowID;
                // For each box the row test runs first; a box whose digit lies in one row but
                // removes nothing there still gets its column test.
                if (HasCandidateRow(newStep.Boxs[i], out rowID))
                    if (RemoveOtherRowCandidates(i, rowID))
                    {
                        newStep.SolvingMethod = SolveMethod.CandidateLines;
                        // Box and row numbers are shown 1-based.
                        newStep.SolvingDetail = string.Format("For box {0}, candidates for {1} are all in row {2}, so you can remove candidates from other blocks.", i + 1, candidate, rowID + 1);
                        return true;
                    }

                int colID;
                if (HasCandidateCol(newStep.Boxs[i], out colID))
                    if (RemoveOtherColCandidates(i, colID))
                    {
                        newStep.SolvingMethod = SolveMethod.CandidateLines;
                        newStep.SolvingDetail = string.Format("For box {0}, candidates for {1} are all in column {2}, so you can remove candidates from other blocks.", i + 1, candidate, colID + 1);
                        return true;
                    }
            }

            return false;
        }

        private bool HasCandidateCol(Box box, out int colID)
        {
            // Collects the distinct columns of unsolved box cells holding the digit; the test
            // passes only for exactly one column, e.g. cells in columns 3 and 3 pass, 3 and 4
            // fail, and a digit absent from the box gives zero columns and fails.
            List<int> colIDs = new List<int>();
            foreach (Cell cell in box)
            {
                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate))
                    if (!colIDs.Contains(cell.ColID))
                        colIDs.Add(cell.ColID);
            }

            if (colIDs.Count == 1)
            {
                colID = colIDs[0];
                return true;
            }
            colID = -1;

            return false;
        }

        private bool RemoveOtherColCandidates(int boxID, int colID)
        {
            bool result = false;

            // Walks the whole column, skipping the box's own cells and solved cells.
            foreach (Cell cell in newStep.Columns[colID])
            {
                if (newStep.Boxs[boxID].Contains(cell))
                    continue;

                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate))
                {
                    result = true;
                    // 1 marks a cell that lost the digit.
                    newStep.highlight[cell.RowID, cell.ColID] = 1;
                    cell.RemoveCandidate(candidate);
                    newStep.RemovedCandidate[cell.RowID, cell.ColID].Add(candidate);
                }
            }

            // Context is painted only after a removal: box cells are set to 2 outright, since none
            // of them was changed, while line cells get 2 only where they are still 0, keeping the
            // 1 marks.
            if (result)
            {
                foreach (Cell cell in newStep.Boxs[boxID])
                {
                    newStep.highlight[cell.RowID, cell.ColID] = 2;
                }

                foreach (Cell cell in newStep.Columns[colID])
                {
                    if (newStep.highlight[cell.RowID, cell.ColID] == 0)
                        newStep.highlight[cell.RowID, cell.ColID] = 2;
                }
            }

            return result;

        }

        /// <summary>
        /// Row counterpart of HasCandidateCol, keyed on RowID instead of ColID.
        /// </summary>
        private bool HasCandidateRow(Box box, out int rowID)
        {
            List<int> rowIDs = new List<int>();
            foreach (Cell cell in box)
            {
                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate))
                    if (!rowIDs.Contains(cell.RowID))
                        rowIDs.Add(cell.RowID);
            }

            if (rowIDs.Count == 1)
            {
                rowID = rowIDs[0];
                return true;
            }
            rowID = -1;

            return false;
        }

        /// <summary>
        /// Same procedure as RemoveOtherColCandidates, applied along the row.
        /// </summary>
        private bool RemoveOtherRowCandidates(int boxID, int rowID)
        {
            bool result = false;

            foreach (Cell cell in newStep.Rows[rowID])
            {
                if (newStep.Boxs[boxID].Contains(cell))
                    continue;

                if (cell.HasValue)
                    continue;

                if (cell.Candidates.Contains(candidate))
                {
                    result = true;
                    newStep.highlight[cell.RowID, cell.ColID] = 1;

                    cell.RemoveCandidate(candidate);
                    newStep.RemovedCandidate[cell.RowID, cell.ColID].Add(candidate);
                }
            }

            if (result)
            {
                foreach (Cell cell in newStep.Boxs[boxID])
                {
                    newStep.highlight[cell.RowID, cell.ColID] = 2;
                }

                foreach (Cell cell in newStep.Rows[rowID])
                {
                    if (newStep.highlight[cell.RowID, cell.ColID] == 0)
                        newStep.highlight[cell.RowID, cell.ColID] = 2;
                }
            }

            return result;

        }

        int[,] candidateMap = new int[9, 9];

        private void GenCandidateMap()
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (!newStep.Board[i, j].HasValue && newStep.Board[i, j].Candidates.Contains(candidate))
                        candidateMap[i, j] = candidate;
                    else
                        candidateMap[i, j] = 0;
                }
            }
        }

    }
}

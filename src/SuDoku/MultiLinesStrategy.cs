/*
 * Applies the box-line elimination directly to the given step for every digit, first across bands
 * of three boxes and then across stacks. It removes the digit from the third box wherever two
 * boxes of a band or stack confine it to two rows or columns. Unlike the hint version, it keeps
 * searching after a removal, records no highlights, and sets SolvingMethod only when something was
 * removed. The fields carry the step, the digit, the candidate map and the box flags between
 * helpers, which run map, then flags, then check for each digit.
 */
namespace SuDoku {

    using System;
    using System.Collections.Generic;

    public class MultiLinesStrategy : IStrategy {
        private int[,] candidateMap;
        private bool[,] boxHasCandidate;
        private int candidate;

        private Step step;

        public ResolveStatus Solve(Step step) {
            bool Solved = false;

            this.step = step;

            // The row pass finishes all nine digits before the column pass starts. The column pass
            // rebuilds the map per digit, so it sees removals made by the row pass.
            candidate = 1;
            for (; candidate <= 9; candidate++) {
                GetCandidateMap();
                GenBoxHasCandidate();
                // A success for one digit does not stop the loop; Solved only records that some
                // removal happened.
                if (CheckBoxRows()) Solved = true;
            }
            candidate = 1;
            for (; candidate <= 9; candidate++) {
                GetCandidateMap();
                GenBoxHasCandidate();
                if (CheckBoxCols()) Solved = true;
            }

            if (Solved) {
                step.SolvingMethod = SolveMethod.MultiLines;
                return new ResolveStatus(Status.Successed);
            } else
                return new ResolveStatus(Status.CanNotResolve);
        }



        private void GetCandidateMap() {
            candidateMap = new int[9, 9];
            for (int rowID = 0; rowID < 9; rowID++) {
                for (int colID = 0; colID < 9; colID++) {
                    if (! step.Board[rowID, colID].HasValue && step.Board[rowID, colID].Candidates.Contains(candidate))
                        candidateMap[rowID, colID] = candidate;
                }
            }
        }

        private void GenBoxHasCandidate() {
            boxHasCandidate = new bool[3, 3];
            bool b;
            for (int boxID = 0; boxID < 9; boxID++) {
                b = false;
                foreach (Cell c in step.Boxs[boxID]) {
                    if (candidateMap[c.RowID, c.ColID] != 0) {
                        b = true;
                        break;
                    }
                }
                boxHasCandidate[boxID / 3, boxID % 3] = b;
            }
        }

        private bool CheckBoxRows() {
            bool IsSolved = false;
            for (int startBoxRowID = 0; startBoxRowID < 3; startBoxRowID++) {
                // Every band is checked even after one succeeds, so one call can clear the digit
                // in several bands.
                if (boxHasCandidate[startBoxRowID, 0] && boxHasCandidate[startBoxRowID, 1] && boxHasCandidate[startBoxRowID, 2])
                    if (CheckBoxRow(startBoxRowID))
                        IsSolved = true;
            }
            return IsSolved;
        }

        private bool CheckBoxRow(int startBoxRowID) {
            for (int i = 0; i < 2; i++) {
                for (int j = i + 1; j < 3; j++) {
                    List<int> rows = GetCandidateLocatedRows(startBoxRowID * 3 + i, startBoxRowID * 3 + j);
                    // The first pair that removes something ends this band. A pair giving two rows
                    // but no removable cell lets the search move on to the next pair.
                    if (rows.Count == 2 && RemoveRowCandidate(startBoxRowID * 3 + 3 - i - j, rows))
                        return true;
                }
            }
            return false;
        }

        private List<int> GetCandidateLocatedRows(int boxID1, int boxID2) {
            List<int> rows = new List<int>();
            foreach (Cell c in step.Boxs[boxID1]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !rows.Contains(c.RowID))
                    rows.Add(c.RowID);
            }
            foreach (Cell c in step.Boxs[boxID2]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !rows.Contains(c.RowID))
                    rows.Add(c.RowID);
            }
            return rows;
        }

        /// <summary>
        /// Checks and removes in one pass: each cell of the box that holds the digit in one of the
        /// rows loses it, and the result tells whether any did.
        /// </summary>
        private bool RemoveRowCandidate(int boxID, List<int> rows) {
            bool IsSolved = false;
            foreach (Cell c in step.Boxs[boxID]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && rows.Contains(c.RowID)) {
                    step.Board[c.RowID, c.ColID].RemoveCandidate(candidate);
                    IsSolved = true;
                }
            }
            return IsSolved;
        }

        private bool CheckBoxCols() {
            bool IsSolved = false;
            for (int startBoxColID = 0; startBoxColID < 3; startBoxColID++) {
                if (boxHasCandidate[0, startBoxColID] && boxHasCandidate[1, startBoxColID] && boxHasCandidate[2, startBoxColID])
                    if (CheckBoxCol(startBoxColID))
                        IsSolved = true;
            }
            return IsSolved;
        }

        /// <summary>
        /// Stacks are box columns, so box IDs step by 3. For startBoxColID 1, the pair i = 0, j = 2
        /// tests boxes 1 and 7, and (3 - 0 - 2) * 3 + 1 gives box 4 as the one to clear.
        /// </summary>
        private bool CheckBoxCol(int startBoxColID) {
            for (int i = 0; i < 2; i++) {
                for (int j = i + 1; j < 3; j++) {
                    List<int> cols = GetCandidateLocatedCols(i * 3 + startBoxColID, j * 3 + startBoxColID);
                    if (cols.Count == 2 && RemoveColCandidate((3 - i - j) * 3 + startBoxColID, cols))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors the row version but collects distinct column IDs, so a count of two means the
        /// digit is confined to two columns of the stack.
        /// </summary>
        private List<int> GetCandidateLocatedCols(int boxID1, int boxID2) {
            List<int> cols = new List<int>();
            foreach (Cell c in step.Boxs[boxID1]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !cols.Contains(c.ColID))
                    cols.Add(c.ColID);
            }
            foreach (Cell c in step.Boxs[boxID2]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !cols.Contains(c.ColID))
                    cols.Add(c.ColID);
            }
            return cols;
        }

        private bool RemoveColCandidate(int boxID, List<int> cols) {
            bool IsSolved = false;
            foreach (Cell c in step.Boxs[boxID]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && cols.Contains(c.ColID)) {
                    step.Board[c.RowID, c.ColID].RemoveCandidate(candidate);
                    IsSolved = true;
                }
            }
            return IsSolved;
        }
    }
}

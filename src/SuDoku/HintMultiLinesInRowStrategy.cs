/*
 * For each digit 1 to 9 in turn, searches a clone of the step for one box-line elimination to show
 * as a hint. It maps the unsolved cells holding the digit, flags which boxes contain it, and scans
 * each band of three boxes. When two boxes of a band confine the digit to two rows and the third
 * box still has it there, it removes the digit from those cells, sets highlights and a
 * description, and stops. The fields carry the digit, the map and the clone between the helpers,
 * which must run in the order Solve calls them.
 */
namespace SuDoku {

    using System;
    using System.Collections.Generic;

    public class HintMultiLinesInRowStrategy : IHintStrategy {
        private int[,] candidateMap;
        /// <summary>
        /// Indexed [boxID / 3, boxID % 3], so box 5 sits at [1, 2].
        /// </summary>
        private bool[,] boxHasCandidate;
        private int candidate;
        private Step newStep;

        /// <summary>
        /// The out step is assigned before searching, so callers get the clone whether the status
        /// is Successed or CanNotResolve.
        /// </summary>
        public ResolveStatus Solve(Step step, out Step newStep) {
            newStep = (Step)step.Clone();
            this.newStep = newStep;
            newStep.BackupOriginalBoard();

            candidate = 1;
            for (; candidate <= 9; candidate++) {
                GetCandidateMap();
                GenBoxHasCandidate();
                if (CheckBoxRows()) 
                    return new ResolveStatus(Status.Successed);
            }
            return new ResolveStatus(Status.CanNotResolve);
        }



        private void GetCandidateMap() {
            candidateMap = new int[9, 9];
            for (int rowID = 0; rowID < 9; rowID++) {
                for (int colID = 0; colID < 9; colID++) {
                    if (!newStep.Board[rowID, colID].HasValue && newStep.Board[rowID, colID].Candidates.Contains(candidate))
                        candidateMap[rowID, colID] = candidate;
                }
            }
        }

        private void GenBoxHasCandidate() {
            boxHasCandidate = new bool[3, 3];
            int count;
            for (int boxID = 0; boxID < 9; boxID++) {
                count = 0;
                foreach (Cell c in newStep.Boxs[boxID])
                    count += candidateMap[c.RowID, c.ColID];
                if (count == 0)
                    boxHasCandidate[boxID / 3, boxID % 3] = false;
                else
                    boxHasCandidate[boxID / 3, boxID % 3] = true;
            }
        }

        private bool CheckBoxRows() {
            for (int startBoxRowID = 0; startBoxRowID < 3; startBoxRowID++) {
                if (boxHasCandidate[startBoxRowID, 0] && boxHasCandidate[startBoxRowID, 1] && boxHasCandidate[startBoxRowID, 2])
                    if (CheckBoxRow(startBoxRowID))
                        return true;
            }
            return false;
        }

        private bool CheckBoxRow(int startBoxRowID) {
            // Tries the pairs (0,1), (0,2) and (1,2). 3 - i - j gives the other box, 2, 1 or 0, so
            // in band 1 the pair (1,2) tests boxes 4 and 5 against box 3.
            for (int i = 0; i < 2; i++) {
                for (int j = i + 1; j < 3; j++) {
                    List<int> rows = GetCandidateLocatedRows(startBoxRowID * 3 + i, startBoxRowID * 3 + j);
                    // Two distinct rows in the pair leave the band's third row for the other box.
                    // A hint is made only if that box still has the digit in one of those two
                    // rows.
                    if (rows.Count == 2 && CanRemoveCandidate(startBoxRowID * 3 + 3 - i - j, rows)) {
                        Render(startBoxRowID * 3 + i, startBoxRowID * 3 + j, startBoxRowID * 3 + 3 - i - j, rows);
                        return true;
                    }
                }
            }
            return false;
        }

        private List<int> GetCandidateLocatedRows(int boxID1, int boxID2) {
            List<int> rows = new List<int>();
            foreach (Cell c in newStep.Boxs[boxID1]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !rows.Contains(c.RowID))
                    rows.Add(c.RowID);
            }
            foreach (Cell c in newStep.Boxs[boxID2]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && !rows.Contains(c.RowID))
                    rows.Add(c.RowID);
            }
            return rows;
        }

        private bool CanRemoveCandidate(int boxID, List<int> rows) {
            foreach (Cell c in newStep.Boxs[boxID]) {
                if (candidateMap[c.RowID, c.ColID] == candidate && rows.Contains(c.RowID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Highlight 3 marks source cells holding the digit, 2 marks the rest of the two boxes, and
        /// 1 marks the cells that lose it.
        /// </summary>
        private void Render(int boxID1, int boxID2, int boxID3, List<int> rows) {
            foreach (Cell c in newStep.Boxs[boxID1]) {
                if (candidateMap[c.RowID, c.ColID] == candidate)
                    newStep.highlight[c.RowID, c.ColID] = 3;
                else
                    newStep.highlight[c.RowID, c.ColID] = 2;
            }

            foreach (Cell c in newStep.Boxs[boxID2]) {
                if (candidateMap[c.RowID, c.ColID] == candidate)
                    newStep.highlight[c.RowID, c.ColID] = 3;
                else
                    newStep.highlight[c.RowID, c.ColID] = 2;
            }

            foreach (Cell c in newStep.Boxs[boxID3]) {
                if (rows.Contains(c.RowID) && candidateMap[c.RowID, c.ColID] == candidate) {
                    newStep.highlight[c.RowID, c.ColID] = 1;
                    newStep.Board[c.RowID, c.ColID].RemoveCandidate(candidate);
                    newStep.RemovedCandidate[c.RowID, c.ColID].Add(candidate);
                }
            }

            newStep.SolvingMethod = SolveMethod.MultiLines;
            // Box IDs are shown 1-based, so boxes 3, 4 and 5 read as 4, 5 and 6.
            newStep.SolvingDetail = string.Format("Candidates for {0} in box {1} and {2} force the candidates in box {3} to be in the remaining line.", candidate, boxID1 + 1, boxID2 + 1, boxID3 + 1);
        }
    }
}

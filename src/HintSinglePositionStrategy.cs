/*
 * Finds the first digit that has only one possible cell in a row, column or box. It places that
 * digit on a copy of the step and returns the copy with highlights and a text explanation. For
 * each digit 1 to 9 it rebuilds candidateMap and checks rows, then columns, then boxes; the first
 * line with exactly one cell for the digit ends the call. The check methods set the value and
 * highlights themselves. Solve then runs RemoveUnPossiableCandidates on the copy and writes the
 * detail text.
 */
namespace SuDoku
{
    using System;

    public class HintSinglePositionStrategy : IHintStrategy
    {
        private int[,] candidateMap = new int[9, 9];
        private int candidate;
        private Step newStep;

        #region IHintStrategy 成员

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            // The backup is taken before the value is set, so it holds the board as it was before
            // this hint.
            newStep = step.Clone() as Step;
            newStep.BackupOriginalBoard();
            this.newStep = newStep;

            int rowID, colID, boxID;

            candidate = 1;
            while (candidate <= 9)
            {
                GenCandidateMap();
                if (CheckRowSinglePosition(out rowID, out colID))
                {
                    newStep.RemoveUnPossiableCandidates();
                    newStep.SolvingMethod = SolveMethod.SinglePosition;
                    // Indexes are shown 1-based: a 7 found in row index 2 at column index 4 reads
                    // "For row 3, candidate 7 is only possible in cell (3,5)".
                    newStep.SolvingDetail = String.Format("For row {0}, candidate {1} is only possible in cell ({2},{3})", rowID + 1, candidate, rowID + 1, colID + 1);
                    return new ResolveStatus(Status.Successed);
                }

                if (CheckColumnSinglePosition(out rowID, out colID))
                {
                    newStep.RemoveUnPossiableCandidates();
                    newStep.SolvingMethod = SolveMethod.SinglePosition;
                    newStep.SolvingDetail = String.Format("For column {0}, candidate {1} is only possible in cell ({2},{3})", colID + 1, candidate, rowID + 1, colID + 1);
                    return new ResolveStatus(Status.Successed);
                }

                if (CheckBoxSinglePosition(out boxID, out rowID, out colID))
                {
                    newStep.RemoveUnPossiableCandidates();
                    newStep.SolvingMethod = SolveMethod.SinglePosition;
                    newStep.SolvingDetail = String.Format("For box {0}, candidate {1} is only possible in cell ({2},{3})", boxID + 1, candidate, rowID + 1, colID + 1);
                    return new ResolveStatus(Status.Successed);
                }

                candidate++;
            }

            return new ResolveStatus(Status.CanNotResolve);
        }


        /// <summary>
        /// For each box, counts the cells where the digit is possible and remembers the last one.
        /// With exactly one, the box gets highlight 2, that cell gets 1, and the cell takes the
        /// digit. On false, bID stays -1.
        /// </summary>
        private bool CheckBoxSinglePosition(out int bID, out int rID, out int cID)
        {
            int count;
            rID = -1;
            cID = -1;
            bID = -1;
            for (int boxID = 0; boxID < 9; boxID++)
            {
                count = 0;
                foreach (Cell cell in newStep.Boxs[boxID])
                    if (candidateMap[cell.RowID, cell.ColID] == candidate)
                    {
                        count += 1;
                        rID = cell.RowID;
                        cID = cell.ColID;
                    }

                if (count == 1)
                {
                    foreach (Cell cell in newStep.Boxs[boxID])
                        newStep.highlight[cell.RowID, cell.ColID] = 2;
                    newStep.highlight[rID, cID] = 1;

                    newStep.Board[rID, cID].Value = candidate;

                    bID = boxID;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Uses the out parameters as loop counters; on false the loops leave both at 9, and Solve
        /// reads them only after true. The local rowID keeps the row of the last match, which is
        /// copied to RowID on success.
        /// </summary>
        private bool CheckColumnSinglePosition(out int RowID, out int ColID)
        {
            int count;
            int rowID = -1;
            RowID = -1;
            ColID = -1;
            for (ColID = 0; ColID < 9; ColID++)
            {
                count = 0;
                for (RowID = 0; RowID < 9; RowID++)
                    if (candidateMap[RowID, ColID] == candidate)
                    {
                        count += 1;
                        rowID = RowID;
                    }

                if (count == 1)
                {
                    for (int i = 0; i < 9; i++)
                        newStep.highlight[i, ColID] = 2;
                    newStep.highlight[rowID, ColID] = 1;

                    newStep.Board[rowID, ColID].Value = candidate;

                    RowID = rowID;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Row counterpart: the whole row is highlighted 2 and the single cell 1 before the digit
        /// is placed.
        /// </summary>
        private bool CheckRowSinglePosition(out int RowID, out int ColID)
        {
            int count;
            int colID = -1;
            RowID = -1;
            ColID = -1;

            for (RowID = 0; RowID < 9; RowID++)
            {
                count = 0;
                for (ColID = 0; ColID < 9; ColID++)
                    if (candidateMap[RowID, ColID] == candidate)
                    {
                        count += 1;
                        colID = ColID;
                    }

                if (count == 1)
                {
                    for (int j = 0; j < 9; j++)
                        newStep.highlight[RowID, j] = 2;
                    newStep.highlight[RowID, colID] = 1;

                    newStep.Board[RowID, colID].Value = candidate;

                    ColID = colID;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Marks each unfilled cell that allows the current digit and clears all other cells to 0,
        /// so no marks from the previous digit remain.
        /// </summary>
        private void GenCandidateMap()
        {
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (!newStep.Board[i, j].HasValue && newStep.Board[i, j].Candidates.Contains(candidate))
                        candidateMap[i, j] = candidate;
                    else
                        candidateMap[i, j] = 0;
        }

        #endregion
    }

}

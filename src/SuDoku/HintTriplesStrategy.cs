/*
 * Finds a naked or hidden triple in a row, column or box and strips candidates to match, returning
 * a cloned step with the changes, highlights and a message. Rows are scanned first, then columns,
 * then boxes, and the first unit where a triple removes something ends the search. HasTriples
 * tries every three unsolved cells of a unit; GetTripleValue picks the three digits and, as a side
 * effect, sets the solvingMethod field to NakedTriples or HidenTriples, which Solve then copies
 * into the step. Because newStep and solvingMethod are instance fields, one instance should run
 * one solve at a time.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    public class HintTriplesStrategy : IHintStrategy
    {
        private Step newStep;
        /// <summary>
        /// Overwritten by every GetTripleValue call; after a success it holds the kind of the
        /// triple that was used.
        /// </summary>
        private SolveMethod solvingMethod = SolveMethod.HidenTriples;

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            // Only the clone is changed; the input step keeps its candidates.
            newStep = (Step)step.Clone();
            this.newStep = newStep;
            newStep.BackupOriginalBoard();

            List<int> tripleValue = null;

            Cell c1, c2, c3;

            bool found = false;

            for (int i = 0; i < 9; i++)
            {
                // When HasTriples returns true it has already removed candidates from the clone;
                // this loop only paints highlights.
                if (HasTriples(newStep.Rows[i], out c1, out c2, out c3, out tripleValue))
                {
                    found = true;
                    for (int j = 0; j < 9; j++)
                    {
                        // 1 for the three triple cells, 2 for the rest of the row.
                        if (j == c1.ColID || j == c2.ColID || j == c3.ColID)
                            newStep.highlight[i, j] = 1;
                        else
                            newStep.highlight[i, j] = 2;
                    }
                    break;
                }
            }

            if (!found)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (HasTriples(newStep.Columns[j], out c1, out c2, out c3, out tripleValue))
                    {
                        found = true;
                        for (int i = 0; i < 9; i++)
                        {
                            if (i == c1.RowID || i == c2.RowID || i == c3.RowID)
                                newStep.highlight[i, j] = 1;
                            else
                                newStep.highlight[i, j] = 2;
                        }
                        break;
                    }
                }
            }

            if (!found)
            {
                for (int i = 0; i < 9; i++)
                {
                    if (HasTriples(newStep.Boxs[i], out c1, out c2, out c3, out tripleValue))
                    {
                        found = true;
                        foreach (Cell cell in newStep.Boxs[i])
                        {
                            if (cell == c1 || cell == c2 || cell == c3)
                                newStep.highlight[cell.RowID, cell.ColID] = 1;
                            else
                                newStep.highlight[cell.RowID, cell.ColID] = 2;
                        }
                        break;
                    }
                }
            }

            if (found)
            {
                newStep.SolvingMethod = solvingMethod;
                // tripleValue holds exactly three digits here, since HasTriples returns true only
                // after a three-digit match.
                newStep.SolvingDetail = string.Format("Triple for {0}, {1} and {2}, can remove other candidates from these cells.", tripleValue[0], tripleValue[1], tripleValue[2]);
                return new ResolveStatus(Status.Successed);
            }

            return new ResolveStatus(Status.CanNotResolve);
        }

        /// <summary>
        /// Looks for a triple in the cells and removes the candidates it rules out
        /// </summary>
        /// <param name="cells"></param>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <param name="c3"></param>
        /// <param name="tripleValue"></param>
        /// <returns></returns> system genarated obj
        private bool HasTriples(CellCollection cells, out Cell c1, out Cell c2, out Cell c3, out List<int> tripleValue)
        {
            bool removed = false;
            c1 = null;
            c2 = null;
            c3 = null;
            tripleValue = null;

            // Solved cells are left out; fewer than three open cells cannot hold a triple.
            List<Cell> avaliableCells = new List<Cell>();
            foreach (Cell nextCell in cells)
            {
                if (!nextCell.HasValue)
                    avaliableCells.Add(nextCell);
            }

            if (avaliableCells.Count < 3)
                return false;

            // Visits every combination i < j < k once, e.g. 5 open cells give 10 combinations.
            for (int i = 0; i < avaliableCells.Count - 2; i++)
            {
                for (int j = i + 1; j < avaliableCells.Count - 1; j++)
                {
                    for (int k = j + 1; k < avaliableCells.Count; k++)
                    {
                        c1 = avaliableCells[i];
                        c2 = avaliableCells[j];
                        c3 = avaliableCells[k];

                        // A combination counts only if its union is three digits (naked) or,
                        // failing that, exactly three of its digits appear in no other cell of the
                        // unit (hidden).
                        tripleValue = GetTripleValue(avaliableCells, c1, c2, c3);
                        if (tripleValue.Count == 3)
                        {
                            foreach (Cell cell in avaliableCells)
                            {
                                // Triple cells keep only the triple digits; every other open cell
                                // loses them.
                                if (cell == c1 || cell == c2 || cell == c3)
                                {
                                    for (int candidate = 1; candidate <= 9; candidate++)
                                    {
                                        if (!tripleValue.Contains(candidate) && cell.Candidates.Contains(candidate))
                                        {
                                            removed = true;
                                            cell.Candidates.Remove(candidate);
                                            newStep.RemovedCandidate[cell.RowID, cell.ColID].Add(candidate);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int candidate = 1; candidate <= 9; candidate++)
                                    {
                                        if (tripleValue.Contains(candidate) && cell.Candidates.Contains(candidate))
                                        {
                                            removed = true;
                                            cell.Candidates.Remove(candidate);
                                            newStep.RemovedCandidate[cell.RowID, cell.ColID].Add(candidate);
                                        }
                                    }

                                }
                            }
                            // A triple that removes nothing is passed over so the search goes on
                            // to the next combination.
                            if (removed)
                                return true;
                        }
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Builds the union of the three cells' candidates, kept in first-seen order.
        /// </summary>
        private List<int> GetTripleValue(List<Cell> cells, Cell c1, Cell c2, Cell c3)
        {
            bool inOtherCell = false;

            List<int> tripleValue = new List<int>();
            List<int> possibleTripleValue = new List<int>();

            foreach (int nextCandidate in c1.Candidates)
                tripleValue.Add(nextCandidate);

            foreach (int nextCandidate in c2.Candidates)
                if (!tripleValue.Contains(nextCandidate))
                    tripleValue.Add(nextCandidate);

            foreach (int nextCandidate in c3.Candidates)
                if (!tripleValue.Contains(nextCandidate))
                    tripleValue.Add(nextCandidate);

            // Naked case: the union is exactly three digits, e.g. {1,2}, {2,3}, {1,3} give 1, 2,
            // 3.
            if (tripleValue.Count == 3)
            {
                solvingMethod = SolveMethod.NakedTriples;
                return tripleValue;
            }

            // Hidden case: keeps the union's digits that no other cell in the list has, e.g. union
            // 1, 2, 4, 7, 8 where only 4, 7, 8 are absent elsewhere gives 4, 7, 8; the list holds
            // only unsolved cells.
            foreach (int nextCandidate in tripleValue)
            {
                inOtherCell = false;
                possibleTripleValue.Add(nextCandidate);
                foreach (Cell cell in cells)
                {
                    if (cell == c1 || cell == c2 || cell == c3)
                        continue;
                    if (cell.Candidates.Contains(nextCandidate))
                    {
                        inOtherCell = true;
                        break;
                    }
                }

                if (inOtherCell)
                    possibleTripleValue.Remove(nextCandidate);
            }
            // Set even when the result is not three digits; the caller ignores those results.
            solvingMethod = SolveMethod.HidenTriples;
            return possibleTripleValue;
        }
    }
}

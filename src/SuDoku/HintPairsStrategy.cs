/*
 * Finds the first row, then column, then box where a naked or hidden pair removes candidates, and
 * records that single step on a clone so the caller's step keeps its state. Solve gathers the
 * clone's rows, columns and boxes and asks HasPairs of each in turn. HasPairs tries every pair of
 * empty cells, gets the pair's two digits from GetPairValue, then removes and logs the candidates
 * the pair rules out. GetPairValue also sets the solvingMethod field, which Solve copies onto the
 * step, so that field is read only right after HasPairs returns true.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    /// <summary>
    /// Naked / Hidden Pairs, the hint form of PairsStrategy: the first row, column or box where a pair removes candidates.
    /// </summary>
    public class HintPairsStrategy : IHintStrategy
    {
        /// <summary>
        /// The clone being worked on, kept in a field so HasPairs can log each removal in its
        /// RemovedCandidate grid.
        /// </summary>
        private Step newStep;
        /// <summary>
        /// Each GetPairValue call overwrites this; once HasPairs returns true it holds the kind of
        /// pair that removed candidates.
        /// </summary>
        private SolveMethod solvingMethod = SolveMethod.HidenPairs;

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            newStep = (Step)step.Clone();
            this.newStep = newStep;
            newStep.BackupOriginalBoard();

            List<CellCollection> units = new List<CellCollection>();
            units.AddRange(newStep.Rows);
            units.AddRange(newStep.Columns);
            units.AddRange(newStep.Boxs);

            Cell c1, c2;
            List<int> pairValue;
            foreach (CellCollection cells in units)
            {
                if (HasPairs(cells, out c1, out c2, out pairValue))
                {
                    // Pair cells get highlight 1, and every other cell of the unit gets 2, whether
                    // it is a given or not.
                    foreach (Cell cell in cells)
                        newStep.highlight[cell.RowID, cell.ColID] = (cell == c1 || cell == c2) ? 1 : 2;

                    newStep.SolvingMethod = solvingMethod;
                    // Rows and columns are shown 1-based, so the cell at index (0,3) reads (1,4).
                    newStep.SolvingDetail = string.Format("Pair for {0} and {1} in cells ({2},{3}) and ({4},{5}), can remove other candidates.",
                        pairValue[0], pairValue[1], c1.RowID + 1, c1.ColID + 1, c2.RowID + 1, c2.ColID + 1);
                    return new ResolveStatus(Status.Successed);
                }
            }

            return new ResolveStatus(Status.CanNotResolve);
        }

        /// <summary>
        /// Looks for a pair in the cells that removes candidates, and removes them
        /// </summary>
        private bool HasPairs(CellCollection cells, out Cell c1, out Cell c2, out List<int> pairValue)
        {
            c1 = null;
            c2 = null;
            pairValue = null;

            List<Cell> avaliableCells = new List<Cell>();
            foreach (Cell nextCell in cells)
                if (!nextCell.HasValue)
                    avaliableCells.Add(nextCell);

            // Each pair is tried once, with i before j. The first pair that removes anything ends
            // the search, so one call lands at most one pair's removals.
            for (int i = 0; i < avaliableCells.Count - 1; i++)
                for (int j = i + 1; j < avaliableCells.Count; j++)
                {
                    c1 = avaliableCells[i];
                    c2 = avaliableCells[j];
                    pairValue = GetPairValue(avaliableCells, c1, c2);
                    if (pairValue.Count != 2)
                        continue;

                    bool removed = false;
                    foreach (Cell cell in avaliableCells)
                    {
                        bool inPair = cell == c1 || cell == c2;
                        for (int candidate = 1; candidate <= 9; candidate++)
                            if (inPair != pairValue.Contains(candidate) && cell.Candidates.Contains(candidate))
                            {
                                removed = true;
                                cell.Candidates.Remove(candidate);
                                newStep.RemovedCandidate[cell.RowID, cell.ColID].Add(candidate);
                            }
                    }
                    // A pair that removes nothing is skipped. If no pair removes anything, c1, c2
                    // and pairValue keep the last pair tried, but the caller reads them only on
                    // true.
                    if (removed)
                        return true;
                }

            return false;
        }

        /// <summary>
        /// The two values of c1 and c2 when they hold only two (naked), else the values no other cell holds (hidden)
        /// </summary>
        private List<int> GetPairValue(List<Cell> cells, Cell c1, Cell c2)
        {
            List<int> pairValue = new List<int>(c1.Candidates);
            foreach (int candidate in c2.Candidates)
                if (!pairValue.Contains(candidate))
                    pairValue.Add(candidate);

            // Naked case: the two cells' candidates together make exactly two digits.
            if (pairValue.Count == 2)
            {
                solvingMethod = SolveMethod.NakedPairs;
                return pairValue;
            }

            // Hidden case: keep only the digits that no other empty cell of the unit holds. If the
            // cells at index 3 and 4 hold {1,2,5..9} and the rest hold {3..9}, the union loses 3
            // to 9 and leaves {1,2}. Any count other than two makes the caller skip the pair.
            foreach (Cell cell in cells)
                if (cell != c1 && cell != c2)
                    foreach (int candidate in cell.Candidates)
                        pairValue.Remove(candidate);

            solvingMethod = SolveMethod.HidenPairs;
            return pairValue;
        }
    }
}

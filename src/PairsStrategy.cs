/*
 * Removes candidates by finding pairs in each row, column and box, changing the step in place. For
 * every two unfilled cells of a unit, GetPairValue looks for two digits that bind them. Either the
 * two cells together allow only those two digits, or no other cell of the unit allows them. Those
 * two cells then lose every other digit and the rest of the unit loses those two. All 27 units are
 * processed, and Successed means at least one candidate was removed.
 */
namespace SuDoku
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Hidden Pairs
    /// http://www.learn-sudoku.com/hidden-pairs.html
    /// </summary>
    public class PairsStrategy : IStrategy
    {
        private Step step;

        #region IStrategy 成员


        public ResolveStatus Solve(Step step)
        {
            this.step = step;

            bool canResolved = false;

            for (int rowID = 0; rowID < 9; rowID++)
                if (HasPairs(step.Rows[rowID]))
                    canResolved = true;

            for (int colID = 0; colID < 9; colID++)
                if (HasPairs(step.Columns[colID]))
                    canResolved = true;

            for (int boxID = 0; boxID < 9; boxID++)
                if (HasPairs(step.Boxs[boxID]))
                    canResolved = true;

            if (canResolved)
            {
                step.SolvingMethod = SolveMethod.HidenPairs;
                return new ResolveStatus(Status.Successed);
            }
            else
                return new ResolveStatus(Status.CanNotResolve);
          
        }

        private bool HasPairs(CellCollection cells)
        {
            bool canResolved = false;

            Cell cell1, cell2;
            List<int> pairValue = null;

            // Removals change the cells in place, so pairs checked later in the same unit, and
            // later units, see the reduced candidates.
            List<Cell> emptyCells = new List<Cell>();
            foreach (Cell cell in cells)
                if (!cell.HasValue)
                    emptyCells.Add(cell);

            for (int i = 0; i < emptyCells.Count - 1; i++)
                for (int j = i + 1; j < emptyCells.Count; j++)
                {
                    cell1 = emptyCells[i];
                    cell2 = emptyCells[j];

                    pairValue = GetPairValue(emptyCells, cell1, cell2);
                    // Example: the two cells allow {2,5,8} and {2,5}, and no other cell of the
                    // unit allows 2 or 5, so pairValue is {2,5}. The first cell loses 8, and any
                    // other cell holding 2 or 5 loses them.
                    if (pairValue.Count == 2)
                    {
                        foreach (Cell cell in emptyCells)
                        {
                            if (cell == cell1 || cell == cell2)
                            {
                                for (int value = 1; value <= 9; value++)
                                {
                                    if (!pairValue.Contains(value) && cell.Candidates.Contains(value))
                                    {
                                        canResolved = true;
                                        cell.Candidates.Remove(value);
                                    }
                                }
                            }
                            else
                            {
                                for (int value = 1; value <= 9; value++)
                                {
                                    if (pairValue.Contains(value) && cell.Candidates.Contains(value))
                                    {
                                        canResolved = true;
                                        cell.Candidates.Remove(value);
                                    }
                                }
                            }
                        }
                    }
                }

            return canResolved;
        }

        /// <summary>
        /// Returns the union of both cells' candidates when it has exactly two digits. Otherwise it
        /// returns the digits of the union that no other cell of the list allows; the caller acts
        /// only when that count is 2.
        /// </summary>
        private List<int> GetPairValue(List<Cell> cells, Cell c1, Cell c2)
        {
            List<int> twoPair = new List<int>();
            List<int> pairs = new List<int>();

            int value;
            foreach (int candidate in c1.Candidates)
            {
                value = candidate;
                twoPair.Add(value);
            }
            foreach (int candidate in c2.Candidates)
            {
                value = candidate;
                if (!twoPair.Contains(value))
                    twoPair.Add(value);
            }

            // Example: {3,6} and {3,6} give the union {3,6}, which is returned at once, so the
            // other cells of the unit lose 3 and 6.
            if (twoPair.Count == 2)
                return twoPair;

            bool hasValue;
            foreach (int number in twoPair)
            {
                value = number;

                hasValue = false;
                pairs.Add(value);
                // The digit is dropped from pairs as soon as any cell other than the two allows
                // it.
                foreach (Cell cell in cells)
                {
                    if (cell == c1 || cell == c2)
                        continue;

                    if (cell.Candidates.Contains(value))
                    {
                        hasValue = true;
                        break;
                    }
                }

                if (hasValue)
                    pairs.Remove(value);
            }

            return pairs;
        }
        #endregion
    }
}

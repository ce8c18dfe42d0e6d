/*
 * Tries each digit from 1 to 9 in turn. It maps the unsolved cells still holding that digit, lets
 * a subclass prune the map in NormalizeCandidateMap, then removes the digit from every other
 * unsolved cell in the rows and columns the remaining map touches. The first digit that removes
 * anything ends Solve with Successed and labels the step by how many rows the map spans. The Step,
 * current digit, map and row and column flags live in fields shared by all these methods, so one
 * instance handles one Solve at a time.
 */
using System;
using System.Collections.Generic;

namespace SuDoku
{
    public abstract class FishyStrategyTemplate : IStrategy
    {
        /// <summary>
        /// Holds the current digit at cells that keep it and 0 elsewhere; it is rebuilt for every
        /// digit.
        /// </summary>
        protected int[,] candidateMap = new int[9,9];
        /// <summary>
        /// Set to 1 at each row or column index that contains a map cell; rebuilt by CheckFishy.
        /// </summary>
        protected int[] row;
        protected int[] col;

        protected int candidate;
        protected Step step;

        public ResolveStatus Solve(Step step)
        {
            this.step = step;

            for(candidate = 1; candidate <= 9; candidate++)
            {
                GenCandidateMap();
                NormalizeCandidateMap();
                if (CheckFishy()) {
                    int rowCount=0;
                    foreach (int r in row) rowCount += r;
                    // Example: a map left in rows 1 and 6 gives rowCount 2, so XWings. Any count
                    // other than 2 or 3 falls through to Jellyfish.
                    switch (rowCount) {
                        case 2:
                            step.SolvingMethod = SolveMethod.XWings;
                            break;
                        case 3:
                            step.SolvingMethod = SolveMethod.Swordfish;
                            break;
                        case 4:
                        default:
                            step.SolvingMethod = SolveMethod.Jellyfish;
                            break;
                    }

                    return new ResolveStatus(Status.Successed);
                }
            }

            // No digit caused a removal.
            return new ResolveStatus(Status.CanNotResolve);
        }

        abstract protected void NormalizeCandidateMap();

        private void GenCandidateMap()
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (!step.Board[i, j].HasValue && step.Board[i, j].Candidates.Contains(candidate))
                        candidateMap[i, j] = candidate;
                    else
                        candidateMap[i, j] = 0;
                }
            }
        }

        private bool CheckFishy()
        {
            bool changed = false;
            row = new int[9];
            col = new int[9];

            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (candidateMap[i, j] == candidate)
                    {
                        row[i] = 1;
                        col[j] = 1;
                    }
                }
            }

            for (int i = 0; i < 9; i++)
            {
                if (row[i] == 1 && RemoveCandidateFromRow(i))
                    changed = true;                
            }

            for (int i = 0; i < 9; i++)
            {
                if (col[i] == 1 && RemoveCandidateFromCol(i))
                    changed = true;
            }

            // True when any row or column lost the digit. An empty map marks nothing and yields
            // false.
            return changed;
        }

        private bool RemoveCandidateFromRow(int rowID)
        {
            bool changed = false;

            for (int i = 0; i < 9; i++)
            {
                // Cells still in the map are skipped so the pattern keeps its own candidates, and
                // solved cells are skipped too.
                if (candidateMap[rowID, i] != candidate)
                {
                    if (step.Board[rowID, i].HasValue)
                        continue;

                    if (step.Board[rowID, i].Candidates.Contains(candidate))
                    {
                        step.Board[rowID, i].Candidates.Remove(candidate);
                        changed = true;
                    }
                }
            }

            return changed;
        }

        private bool RemoveCandidateFromCol(int colID)
        {
            bool changed = false;

            for (int i = 0; i < 9; i++)
            {
                if (candidateMap[i, colID] != candidate)
                {
                    if (step.Board[i, colID].HasValue)
                        continue;

                    if (step.Board[i, colID].Candidates.Contains(candidate))
                    {
                        step.Board[i, colID].Candidates.Remove(candidate);
                        changed = true;
                    }
                }
            }

            return changed;
        }
    }
}

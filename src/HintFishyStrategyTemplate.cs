/*
 * Finds a fish pattern for one digit on a copy of the step, removes that digit from the other
 * cells of the pattern's rows and columns, and marks the copy for display. For each digit 1 to 9,
 * GetCandidateMap marks the unfilled cells that allow it and the subclass's NormalizeCandidateMap
 * thins the marks down to the pattern. CheckFishy then removes the digit elsewhere in every row
 * and column that still holds a mark. The first digit with a removal is highlighted by Render,
 * named by how many rows the pattern spans, and returned as Successed; the step passed in is not
 * changed.
 */
namespace SuDoku
{
    public abstract class HintFishyStrategyTemplate : IHintStrategy
    {
        /// <summary>
        /// Cells that hold the current digit and are still part of the pattern, 0 elsewhere;
        /// created fresh for each digit.
        /// </summary>
        protected int[,] candidateMap;
        /// <summary>
        /// 1 where the digit was removed for the current digit, 0 elsewhere.
        /// </summary>
        protected int[,] removePoints;
        /// <summary>
        /// 0/1 flags for rows and columns that hold at least one pattern cell.
        /// </summary>
        protected int[] row;
        protected int[] col;

        protected int candidate;
        protected Step newStep;

        #region IHintStrategy 成员

        public ResolveStatus Solve(Step step, out Step newStep)
        {
            newStep = step.Clone() as Step;
            this.newStep = newStep;
            // The backup is taken before any candidate is removed from the copy.
            newStep.BackupOriginalBoard();

            candidate = 1;
            while (candidate <= 9)
            {
                GetCandidateMap();
                NormalizeCandidateMap();

                if (CheckFishy())
                {
                    Render();
                    int rowCount = 0;
                    // Counts the flagged rows. Example: marks left in rows 2 and 6 give 2 and an
                    // X-Wings label; three rows give Swordfish; any other count is labelled
                    // Jellyfish.
                    foreach (int r in row) { rowCount += r; }

                    switch (rowCount)
                    {
                        case 2:
                            newStep.SolvingMethod = SolveMethod.XWings;
                            newStep.SolvingDetail = string.Format("X-Wings in rows for {0}.", candidate);
                            break;
                        case 3:
                            newStep.SolvingMethod = SolveMethod.Swordfish;
                            newStep.SolvingDetail = string.Format("Swordfish in rows for {0}.", candidate);
                            break;
                        case 4:
                        default:
                            newStep.SolvingMethod = SolveMethod.Jellyfish;
                            newStep.SolvingDetail = string.Format("Jellyfish in rows for {0}.", candidate);
                            break;
                    }

                    return new ResolveStatus(Status.Successed);
                }

                candidate++;
            }

            return new ResolveStatus(Status.CanNotResolve);
        }

        private void GetCandidateMap()
        {
            candidateMap = new int[9, 9];
            removePoints = new int[9, 9];
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                    if (!newStep.Board[i, j].HasValue && newStep.Board[i, j].Candidates.Contains(candidate))
                        candidateMap[i, j] = candidate;
            }
        }

        private bool CheckFishy()
        {
            bool result = false;

            row = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            col = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };

            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                {
                    if (candidateMap[i, j] == candidate)
                    {
                        row[i] = 1;
                        col[j] = 1;
                    }
                }

            // Both the row pass and the column pass always run, so every removal in the pattern's
            // rows and columns is made.
            for (int i = 0; i < 9; i++)
            {
                if (row[i] == 1)
                    if (CanRemoveCandidateFromRow(i))
                        result = true;
            }

            for (int j = 0; j < 9; j++)
            {
                if (col[j] == 1)
                    if (CanRemoveCandidateFromCol(j))
                        result = true;
            }

            return result;
        }

        private bool CanRemoveCandidateFromRow(int rowID)
        {
            bool result = false;
            for (int j = 0; j < 9; j++)
            {
                // Pattern cells keep the digit and filled cells are skipped. Each removal is
                // recorded in removePoints and in the step's RemovedCandidate list for that cell.
                if (candidateMap[rowID, j] == candidate)
                    continue;

                if (newStep.Board[rowID, j].HasValue)
                    continue;

                if (newStep.Board[rowID, j].Candidates.Contains(candidate))
                {
                    removePoints[rowID, j] = 1;
                    newStep.Board[rowID, j].Candidates.Remove(candidate);
                    newStep.RemovedCandidate[rowID, j].Add(candidate);
                    result = true;
                }
            }
            return result;
        }

        private bool CanRemoveCandidateFromCol(int colID)
        {
            bool result = false;
            for (int i = 0; i < 9; i++)
            {
                if (candidateMap[i, colID] == candidate)
                    continue;

                if (newStep.Board[i, colID].HasValue)
                    continue;

                if (newStep.Board[i, colID].Candidates.Contains(candidate))
                {
                    removePoints[i, colID] = 1;
                    newStep.Board[i, colID].Candidates.Remove(candidate);
                    newStep.RemovedCandidate[i, colID].Add(candidate);
                    result = true;
                }
            }

            return result;
        }

        protected abstract void NormalizeCandidateMap();

        /// <summary>
        /// Later assignments win: pattern rows and columns get 2, pattern cells get 3, and cells
        /// that lost the digit get 1.
        /// </summary>
        private void Render()
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (row[i] == 1 || col[j] == 1)
                        newStep.highlight[i, j] = 2;

                    if (candidateMap[i, j] == candidate)
                        newStep.highlight[i, j] = 3;

                    if (removePoints[i, j] == 1)
                        newStep.highlight[i, j] = 1;
                }
            }
        }

        #endregion
    }
}

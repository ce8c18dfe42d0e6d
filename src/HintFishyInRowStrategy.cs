/*
 * Supplies the pattern search for the template. It repeatedly removes from candidateMap every row
 * and every column that holds the candidate a number of times other than 0 or 2, until a full pass
 * changes nothing.
 */
namespace SuDoku
{
    /// <summary>
    /// X-Wings.
    /// </summary>
    public class HintFishyInRowStrategy : HintFishyStrategyTemplate
    {
        protected override void NormalizeCandidateMap()
        {
            bool changed = true;
            int count;
            while (changed)
            {
                changed = false;

                for (int i = 0; i < 9; i++)
                {
                    count = 0;
                    for (int j = 0; j < 9; j++)
                        if (candidateMap[i, j] == candidate)
                            count += 1;

                    // A cleared line drops to 0, which can change the counts in the lines that
                    // cross it. Example: a row with the candidate in three columns is wiped,
                    // leaving one of those columns with a single mark, and the column pass then
                    // wipes it. Each change removes marks, so the loop ends.
                    if (count != 2 && count != 0)
                    {
                        changed = true;

                        for (int j = 0; j < 9; j++)
                            candidateMap[i, j] = 0;
                    }
                }

                for (int j = 0; j < 9; j++)
                {
                    count = 0;
                    for (int i = 0; i < 9; i++)
                        if (candidateMap[i, j] == candidate)
                            count += 1;

                    if (count != 2 && count != 0)
                    {
                        changed = true;

                        for (int i = 0; i < 9; i++)
                            candidateMap[i, j] = 0;
                    }
                }

            }
        }
    }


}

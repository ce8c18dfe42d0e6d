/*
 * Row-based fish search for the template. Normalize prunes the candidate map before use: it zeroes
 * every row or column that holds the candidate a number of times other than zero or two,
 * alternating between rows and columns. It repeats until a full sweep clears nothing.
 */
namespace SuDoku
{
    /// <summary>
    /// X-Wings / Swordfish / Jellyfish，以行为基础。
    /// </summary>
    public class FishyInRowStrategy : FishyStrategyTemplate
    {
        protected override void NormalizeCandidateMap()
        {
            Normalize(candidateMap, candidate, true);
        }

        /// <summary>
        /// 反复清掉候选数个数不是 0 或 2 的行和列，直到不再变化；先清行（rowsFirst）或先清列。
        /// 先清的那一方留下的线，其候选数全在鱼里，所以从另一方消除是成立的。
        /// </summary>
        internal static void Normalize(int[,] map, int candidate, bool rowsFirst)
        {
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    // With rowsFirst true, pass 0 handles rows and pass 1 handles columns. With
                    // rowsFirst false, pass 0 gives (true == false), which is columns.
                    bool inRow = (pass == 0) == rowsFirst;
                    for (int line = 0; line < 9; line++)
                    {
                        int count = 0;
                        for (int k = 0; k < 9; k++)
                            if ((inRow ? map[line, k] : map[k, line]) == candidate)
                                count += 1;

                        // Example: a row holding the candidate in 3 cells is zeroed. That can drop
                        // a column from 2 hits to 1, so the outer loop sweeps again until nothing
                        // changes.
                        if (count != 0 && count != 2)
                        {
                            changed = true;
                            for (int k = 0; k < 9; k++)
                                if (inRow)
                                    map[line, k] = 0;
                                else
                                    map[k, line] = 0;
                        }
                    }
                }
            }
        }
    }
}

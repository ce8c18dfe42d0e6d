/*
 * Column-based fish search that reuses the row strategy's Normalize with rowsFirst false, so
 * columns are pruned first.
 */
namespace SuDoku
{
    /// <summary>
    /// X-Wings / Swordfish / Jellyfish，以列为基础。
    /// </summary>
    public class FishyInColStrategy : FishyStrategyTemplate
    {
        protected override void NormalizeCandidateMap()
        {
            FishyInRowStrategy.Normalize(candidateMap, candidate, false);
        }
    }
}

/*
 * A player command that adds one candidate to the board cell at x, y on Do and removes that same
 * candidate on Undo.
 */
namespace SuDoku
{
    /// <summary>
    /// 给当前格子加一个候选数。
    /// </summary>
    public class AddCandidateCommand : AbstractCommand
    {
        public AddCandidateCommand()
        {
            this.CmdType = CommandType.AddCandidate;
        }

        public AddCandidateCommand(int rowID, int colID, int candidate)
            : this()
        {
            // The candidate is handed over as text, and Do and Undo parse cmdStr back to an
            // integer each time they run.
            InitCommand(rowID, colID, candidate.ToString());
        }

        public override void Do(Step step)
        {
            step.Board[x, y].Candidates.Add(System.Convert.ToInt32(cmdStr));
        }

        public override void Undo(Step step)
        {
            step.Board[x, y].Candidates.Remove(System.Convert.ToInt32(cmdStr));
        }
    }
}

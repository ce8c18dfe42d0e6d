/*
 * Player command that removes one candidate from the cell at x, y on Do and adds it back on Undo,
 * the reverse of AddCandidateCommand.
 */
namespace SuDoku
{
    /// <summary>
    /// 去掉当前格子的一个候选数（去掉最后一个也是合法的一步）。
    /// </summary>
    public class RemoveCandidateCommand : AbstractCommand
    {
        public RemoveCandidateCommand()
        {
            this.CmdType = CommandType.RemoveCandidate;
        }

        public RemoveCandidateCommand(int rowID, int colID, int candidate)
            : this()
        {
            InitCommand(rowID, colID, candidate.ToString());
        }

        public override void Do(Step step)
        {
            // The candidate is stored as text in cmdStr and parsed back on each call.
            step.Board[x, y].Candidates.Remove(System.Convert.ToInt32(cmdStr));
        }

        public override void Undo(Step step)
        {
            step.Board[x, y].Candidates.Add(System.Convert.ToInt32(cmdStr));
        }
    }
}

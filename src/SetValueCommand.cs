/*
 * Undoable command that sets one cell's value. It stores in cmdStr the cell's old value, its
 * candidates and the new value, separated by commas.
 */
namespace SuDoku
{
    using System.Text;

    /// <summary>
    /// 设置当前格子的值。
    /// </summary>
    public class SetValueCommand : AbstractCommand
    {
        public SetValueCommand()
        {
            this.CmdType = CommandType.SetValue;
        }

        /// <summary>
        /// Example: old value 0, candidates 3 and 7 and new value 5 give "0,37,5,"; candidates are
        /// written without separators, one character each.
        /// </summary>
        public SetValueCommand(int rowID, int colID, Cell currentCell, int newValue)
            : this()
        {
            this.x = rowID;
            this.y = colID;

            StringBuilder resultBuilder = new StringBuilder();
            resultBuilder.Append(currentCell.Value);
            resultBuilder.Append(",");

            foreach (int candidate in currentCell.Candidates)
                resultBuilder.Append(candidate);

            resultBuilder.Append(",");
            resultBuilder.Append(newValue);
            resultBuilder.Append(",");

            this.cmdStr = resultBuilder.ToString();
        }

        public override void Do(Step step)
        {
            // Field 2 of the split string holds the new value.
            string[] value = this.cmdStr.Split(',');
            step.Board[this.x, this.y].Value = System.Convert.ToInt32(value[2]);
        }

        public override void Undo(Step step)
        {
            // Restores the old value from field 0 and adds back each candidate digit from field 1,
            // one character at a time.
            string[] value = this.cmdStr.Split(',');
            step.Board[x, y].Value = System.Convert.ToInt32(value[0]);
            foreach (char ch in value[1].ToCharArray())
                step.Board[x, y].Candidates.Add(System.Convert.ToInt32(ch.ToString()));
        }
    }
}

/*
 * Contract for undoable player commands applied to a Step, plus the enum of command kinds. Each
 * concrete command sets its kind in its constructor.
 */
namespace SuDoku
{
    /// <summary>
    /// 玩家的一步操作，可撤销、重做，并以 ToString() 写入存档。
    /// </summary>
    public interface ICommand
    {
        void Do(Step step);

        void Undo(Step step);

        int CurrentRowID { get; }

        int CurrentColumnID { get; }

        void InitCommand(int rowID, int colID, string cmdStr);
    }

    /// <summary>
    /// 命令类型，其名称即存档中每行的第一段。
    /// </summary>
    public enum CommandType
    {
        LoadStep,
        SetValue,
        AddCandidate,
        RemoveCandidate,
        AutoCandidate
    }
}

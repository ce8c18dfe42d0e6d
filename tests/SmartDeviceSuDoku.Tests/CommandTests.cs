/*
 * Checks the commands that change a board and the undo list that holds them. Candidate commands
 * must reverse each other even when they leave a cell with no candidates. OperationCommands must
 * keep the loaded game when undoing, drop the redo list on a new move, and write only the live
 * commands to file.
 */
using System.IO;
using System.Linq;
using SuDoku;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class CommandTests
    {
        [Fact]
        public void CandidateCommandsDoAndUndoEvenTheLastCandidate()
        {
            Step step = new Step();
            step.ClearCandidates();
            ICommand add = new AddCandidateCommand(2, 3, 6);
            ICommand remove = new RemoveCandidateCommand(2, 3, 6);

            add.Do(step);
            Assert.Equal(new[] { 6 }, step.Board[2, 3].Candidates);
            remove.Do(step);
            Assert.Empty(step.Board[2, 3].Candidates);
            remove.Undo(step);
            Assert.Equal(new[] { 6 }, step.Board[2, 3].Candidates);
            add.Undo(step);
            Assert.Empty(step.Board[2, 3].Candidates);
        }

        [Fact]
        public void UndoStopsAtTheLoadedGameAndANewMoveDropsTheRedoList()
        {
            OperationCommands cmds = new OperationCommands();
            cmds.step = new Step();
            // Of the two undos below, the first reverts the SetValue and the second leaves the
            // loaded givens in place.
            cmds.Do(new LoadStepCommand(Ui.Load(Ui.Easy).ToArray()));
            cmds.Do(new SetValueCommand(0, 0, cmds.step.Board[0, 0], 4));
            cmds.Undo();
            cmds.Undo();
            Assert.Equal(Ui.Easy, Ui.Text(cmds.step.ToArray()));
            Assert.True(cmds.CanReDo);

            cmds.Do(new AddCandidateCommand(0, 1, 5));

            Assert.False(cmds.CanReDo);
            Assert.True(cmds.CanUnDo);
            string file = Path.Combine(Path.GetTempPath(), "SuDokuCommands.sudoku");
            cmds.WriteToFile(file);
            // Each command is one line: its name, then row, column and argument joined by colons.
            // The undone SetValue is absent, and LoadStep uses -1 for both coordinates.
            Assert.Equal(new[] { "LoadStep:-1:-1:" + Ui.Easy, "AddCandidate:0:1:5" }, File.ReadAllLines(file).Where(l => l.Length > 0));
        }
    }
}

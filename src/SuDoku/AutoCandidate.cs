/*
 * Refills the candidate lists of every empty cell on a step's 9x9 board as one undoable command.
 * The constructor snapshots the whole board before Do runs, and Undo restores each cell's value
 * and candidates from that snapshot, so the command has to be built before Do changes the step.
 */
using System;
namespace SuDoku
{
	public class AutoCandidateCommand : AbstractCommand 
	{
        public AutoCandidateCommand():base()
        {
            this.CmdType = CommandType.AutoCandidate;            
        }
        public AutoCandidateCommand(int rowID ,int colID, Step step):this()
        {
            this.x = rowID;
            this.y = colID;            

            // The snapshot holds "value,candidates," for each cell in row-major order. A placed 5
            // gives "5,," and an empty cell with 1, 4 and 7 gives "0,147,". Candidate digits need
            // no separator because each is one character.
            System.Text.StringBuilder cands = new System.Text.StringBuilder();
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    cands.Append(step.Board[i, j].Value);
                    cands.Append(",");
                    foreach (int v in step.Board[i, j].Candidates)
                        cands.Append(v);
                    cands.Append(",");
                }
            }
            
            this.cmdStr = cands.ToString();
        }
       
        public override void Do(Step step)
		{
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                    if (step.Board[i, j].Value == 0)
                    {
                        step.Board[i, j].Candidates.Clear();

                        for (int k = 1; k <= 9; k++)
                            step.Board[i, j].Candidates.Add(k);
                    }
            }

            // These two calls run only after every empty cell is back to the full 1 to 9 set.
            step.RemoveUnPossiableCandidates();
            step.ClearRemovedCandidate();
        }       
        public override void Undo(Step step)
        {
            string[] bd = cmdStr.Split(new char[]{','});

            for (int i = 0; i < 9; i++)                
                for (int j = 0; j < 9; j++)
                {
                    // Cell (i,j) owns fields (i*9+j)*2 and the one after it, so cell (1,2) reads
                    // fields 22 and 23. Assigning Value first empties the candidate list, so the
                    // loop below rebuilds it from nothing.
                    step.Board[i, j].Value = System.Convert.ToInt32(bd[(i * 9 + j) * 2]);
                    char[] cands = bd[(i * 9 + j) * 2 + 1].ToCharArray();
                    foreach (char c in cands)
                        step.Board[i, j].Candidates.Add(System.Convert.ToInt32(c.ToString()));
                }
        }
	}
}

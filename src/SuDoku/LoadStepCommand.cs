/*
 * Command that loads a whole puzzle into a Step from an 81-character string of digits in row-major
 * order.
 */
using System;
using System.Text;

namespace SuDoku
{
    public class LoadStepCommand : AbstractCommand
    {
        public LoadStepCommand()
            : base()
        {
            this.CmdType = CommandType.LoadStep;
        }

        public LoadStepCommand(int[,] game)
            : this()
        {
            StringBuilder builder = new StringBuilder(85);

            // Each value is appended as its decimal text, so only values 0 to 9 keep each cell at
            // one character.
            for(int i=0; i < 9; i++) 
                for (int j=0; j < 9; j++) builder.Append(game[i,j]);

            this.cmdStr = builder.ToString();
        }

        public override void Do(Step step)
        {
            char[] gameValues = cmdStr.ToCharArray();
            int value;

            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // Index i*9+j reads row-major order: row 2, column 4 is character 22. A
                    // non-digit character makes Convert.ToInt32 throw.
                    value = Convert.ToInt32(gameValues[i * 9 + j].ToString());
                    // Zero clears the cell and its hintMask; any other digit sets the value and a
                    // hintMask of 1.
                    if (value == 0) {
                        step.hintMask[i, j] = 0;
                        step.Board[i, j].Value = 0;
                    }
                    else
                    {
                        step.hintMask[i, j] = 1;
                        step.Board[i, j].Value = value;
                    }
                }
            }
        }

        public override void Undo(Step step)
        {
        }
    }
}

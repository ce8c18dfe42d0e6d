/*
 * Base class for undoable operations on a Step: subclasses supply Do and Undo, and InitCommand
 * records the target row, column and a payload string, which ToString joins with the command type
 * as type:row:column:payload.
 */
using System;

namespace SuDoku
{
    public abstract class AbstractCommand : ICommand
    {
        /// <summary>
        /// Stays -1 until InitCommand sets it.
        /// </summary>
        protected int x = -1;
		protected int y = -1;
		protected String cmdStr;
		protected CommandType cmdType;

		public abstract void Do(Step step);

		public abstract void Undo(Step step);

        // other methods
        public void InitCommand(int rowID, int colID, String cmdStr)
        {
			x = rowID;
			y = colID;
			this.cmdStr = cmdStr;
		}

        public CommandType CmdType
        {
            get
            {
                return cmdType;
            }
            set
            {
                 cmdType = value;
            }
        }    
 
        public int CurrentRowID
        {
           get { return x; }
        }

        public int CurrentColumnID 
        {
           get { return y; }
        }

		public override String ToString() {
            return string.Format("{0}:{1}:{2}:{3}", cmdType.ToString(), x, y, cmdStr);
		}
    }
}

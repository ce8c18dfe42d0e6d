using System;
using System.Collections.Generic;

namespace SuDoku
{
    /// <summary>
    /// One board state: 81 cells, shared by the Rows, Columns and Boxs views, plus per-cell hint,
    /// highlight and removed-candidate data.
    /// </summary>
    public class Step : ICloneable
    {
        /// <summary>
        /// Stores result of Solving Method
        /// </summary>
        public SolveMethod SolvingMethod;
        /// <summary>
        /// Stores hint mask of a sudoku
        /// </summary>
        public int[,] hintMask = new int[9, 9];
        /// <summary>
        /// Stores Hightlight console
        /// </summary>
        public int[,] highlight = new int[9, 9];

        /// <summary>
        /// Stores Rows of a Sudoku as Row array
        /// </summary>
        public Row[] Rows = new Row[9];

        /// <summary>
        /// Stores Column of a Sudoku as Col array
        /// </summary>
        public Column[] Columns = new Column[9];

        /// <summary>
        /// Stores Boxes of a Sudoku as box array
        /// </summary>
        public Box[] Boxs = new Box[9];

        /// <summary>
        /// Stores SuDoku Boards 
        /// </summary>
        public Cell[,] Board = new Cell[9, 9];

        /// <summary>
        /// Stores original Sudoku Board
        /// </summary>
        public Cell[,] OriginalBoard = new Cell[9, 9];

        /// <summary>
        /// Stores the removed candidates of each cell
        /// </summary>
        public List<int>[,] RemovedCandidate = new List<int>[9, 9];

        /// <summary>
        ///  Details about the solving path
        /// </summary>
        public string SolvingDetail = "";

        /// <summary>
        /// Constructor For Step in Sudoku Game
        /// </summary>
        public Step()
        {
            Init();
        }

        /// <summary>
        ///  Initlization of Step
        /// </summary>
        private void Init()
        {
            for (int i = 0; i < 9; i++)
            {
                Rows[i] = new Row();
                Columns[i] = new Column();
                Boxs[i] = new Box();
            }

            // Board, Rows and Columns hold the same Cell objects, so a change made through one
            // view shows in the others.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    Cell cell = new Cell(i, j);
                    Board[i, j] = cell;
                    Rows[i][j] = cell;
                    Columns[j][i] = cell;
                    RemovedCandidate[i, j] = new List<int>();
                }
            }

            // Must run after Rows is filled, since boxes are built from it. Box i*3+j is the 3x3
            // block at block row i, block column j. Its k-th cell is at row i*3+k/3, column
            // j*3+k%3. Example: box 5 (i=1, j=2), k=4 gives row 4, column 7.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 9; k++)
                    {
                        Boxs[i * 3 + j][k] = Rows[i * 3 + k / 3][j * 3 + k % 3];
                    }
                }
            }
        }

        /// <summary>
        /// Genarates Clone in Step Game
        /// </summary>
        /// <returns></returns> system genarated obj
        public object Clone()
        {
            // The new Step builds its own cells, so the copy shares no Cell with this one. Only
            // the hint mask, values and candidates are copied; the rest keeps the new Step's
            // defaults.
            Step newStep = new Step();

            for (int m = 0; m < 9; m++)
            {
                for (int n = 0; n < 9; n++)
                {
                    newStep.hintMask[m, n] = hintMask[m, n];
                    if (Board[m, n].HasValue)
                        newStep.Board[m, n].Value = Board[m, n].Value;
                    else
                    {
                        // Cleared first so the copy holds exactly the source's candidates,
                        // whatever a new Cell starts with.
                        newStep.Board[m, n].Candidates.Clear();
                        foreach (int candidate in Board[m, n].Candidates)
                            newStep.Board[m, n].Candidates.Add(candidate);
                    }
                }
            }

            return newStep;
        }

        /// <summary>
        /// Load Sudoku Problem in QuesString
        /// </summary>
        /// <param name="question"></param>
        public void Load(string question)
        {
            // Needs at least 81 characters, each a digit. A non-digit makes int.Parse throw, and a
            // shorter string throws on indexing. Only the first 81 are read.
            char[] questionChars = question.ToCharArray();
            int[] questionInts = new int[81];
            for (int i = 0; i < 81; i++)
                questionInts[i] = int.Parse(questionChars[i].ToString());

            // Read row by row: character i*9+j is row i, column j (character 10 is row 1, column
            // 1). 0 marks an empty cell, which gets all candidates 1-9.
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (questionInts[i * 9 + j] != 0)
                    {
                        this.hintMask[i, j] = 1;
                        this.Board[i, j].Value = questionInts[i * 9 + j];
                    }
                    else
                    {
                        this.hintMask[i, j] = 0;
                        this.Board[i, j].Candidates.Clear();
                        for (int candidate = 1; candidate <= 9; candidate++)
                            this.Board[i, j].Candidates.Add(candidate);
                    }
        }

        /// <summary>
        /// Load Sudoku Problem in array of twoD
        /// </summary>
        /// <param name="question"></param>
        public void Load(int[,] question)
        {
            // 0 marks an empty cell; any other value is taken as a hint.
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (question[i, j] != 0)
                    {
                        this.hintMask[i, j] = 1;
                        this.Board[i, j].Value = question[i, j];
                    }
                    else
                    {
                        this.hintMask[i, j] = 0;
                        this.Board[i, j].Value = 0;
                        for (int candidate = 1; candidate <= 9; candidate++)
                            this.Board[i, j].Candidates.Add(candidate);
                    }
        }

        /// <summary>
        /// Load Sudoku Problem and mask in twoD array
        /// </summary>
        /// <param name="question"></param>
        /// <param name="mask"></param>
        public void Load(int[,] question, int[,] mask)
        {
            // Runs first because Load writes hintMask itself. The mask copied after it replaces
            // that.
            Load(question);
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    this.hintMask[i, j] = mask[i, j];
        }

        /// <summary>
        /// Take backup of the original Sudoku Step
        /// </summary>
        public void BackupOriginalBoard()
        {
            // Cells are cloned, not shared, so later edits to Board don't reach the backup. The
            // viewer treats a null OriginalBoard entry as having no backup.
            for (int m = 0; m < 9; m++)
                for (int n = 0; n < 9; n++)
                    OriginalBoard[m, n] = (Cell)Board[m, n].Clone();
        }

        /// <summary>
        /// This function removed unpossibles candidates from Step
        /// </summary>
        public void RemoveUnPossiableCandidates()
        {
            // Every placed value is struck from the candidates of its row, column and box peers.
            // One sweep is enough because removing candidates never places a value here.
            foreach (Row row in Rows)
            {
                foreach (Cell cell in row)
                {
                    if (cell.HasValue)
                        RemoveUnPossiableCandidates(row, cell.Value);
                }
            }

            foreach (Column column in Columns)
            {
                foreach (Cell cell in column)
                {
                    if (cell.HasValue)
                        RemoveUnPossiableCandidates(column, cell.Value);
                }

            }

            foreach (Box box in Boxs)
            {
                foreach (Cell cell in box)
                {
                    if (cell.HasValue)
                        RemoveUnPossiableCandidates(box, cell.Value);
                }
            }
        }

        /// <summary>
        /// Removing unPossible candidates in step
        /// </summary>
        /// <param name="cells"></param> required
        /// <param name="v"></param> Value
        private void RemoveUnPossiableCandidates(CellCollection cells, int v)
        {
            // Filled cells are skipped. A value is recorded only when it was actually a candidate,
            // so each entry in RemovedCandidate matches a real removal.
            foreach (Cell cell in cells)
                if (!cell.HasValue && cell.Candidates.Contains(v))
                {
                    cell.RemoveCandidate(v);
                    RemovedCandidate[cell.RowID, cell.ColID].Add(v);
                }
        }

        /// <summary>
        /// Clears the removed candidates of every cell
        /// </summary>
        public void ClearRemovedCandidate()
        {
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    RemovedCandidate[i, j].Clear();
        }

        /// <summary>
        /// Clear Cell of Candidates Sudoku Board
        /// </summary>
        public void ClearCandidates()
        {
            for (int m = 0; m < 9; m++)
                for (int n = 0; n < 9; n++)
                    Board[m, n].Candidates.Clear();
        }

        /// <summary>
        /// Convert CurrentStep value in Array
        /// </summary>
        /// <returns></returns> system genarated obj
        public int[,] ToArray()
        {
            // Cell values in row-major order, with hints and filled cells alike.
            int[,] array = new int[9, 9];

            for (int m = 0; m < 9; m++)
                for (int n = 0; n < 9; n++)
                    array[m, n] = Board[m, n].Value;

            return array;
        }
    }
}

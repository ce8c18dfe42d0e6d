namespace SmartDeviceSuDoku
{
    partial class frmPlay
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SuDoku.SuDokuViewerController controller;
        private SuDoku.OperationCommands cmds = null;
        private SuDoku.ValueSelector valueSelector;
        private SuDoku.CandidateSelector candidateSelector;
        private SuDoku.SuDokuViewer viewer;
        private SuDoku.Step step = new SuDoku.Step();

        public frmPlay()
        {
            InitializeComponent();
            cmds = new SuDoku.OperationCommands();
            cmds.StateChanged += new SuDoku.OperationStateChangedEventHandler(this.cmds_StateChanged);
            this.controller = new SuDoku.SuDokuViewerController(this.viewer, this.candidateSelector, this.valueSelector, cmds);
            this.step.ClearCandidates();
            this.viewer.correctAnswer = step.ToArray();
            this.viewer.step = step;
            cmds.step = step;
        }
        
        public void LoadGame()
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.LoadGame(System.IO.Path.Combine(path , "CurrentGame.txt"));
        }

        public void LoadGame(string fileName)
        {
            cmds.LoadFromFile(fileName);
            this.loadProgress.Show();
            this.loadProgress.pgsBar.Maximum = cmds.cmds.Count;
            this.loadProgress.pgsBar.Value = 0;
            foreach (SuDoku.ICommand cmd in cmds.cmds)
            {
                cmd.Do(step);
                this.OnSolveProgress();
            }
            this.SetCorrectAnswer();
            cmds.MoveToLastStep();
        }

        public void LoadGame(int[,] question, int[,] correctAnswer)
        {
            cmds.Clear();
            step.Load(question);
            this.loadProgress.Hide();
            this.viewer.correctAnswer = correctAnswer;
            step.ClearRemovedCandidate();
            cmds.Do(new SuDoku.LoadStepCommand(step.ToArray()));            
        }

        public void LoadGame(int[,] question)
        {
            cmds.Clear();
            step.Load(question);
            this.SetCorrectAnswer();
            step.ClearRemovedCandidate();
            cmds.Do(new SuDoku.LoadStepCommand(step.ToArray()));
        }
        private void SetCorrectAnswer()
        {
            this.loadProgress.Show();
            this.loadProgress.pgsBar.Maximum = 30;
            this.loadProgress.pgsBar.Value = 0;

             SuDoku.Step s = (SuDoku.Step)this.step.Clone();
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (s.hintMask[i, j] == 0)
                    {                        
                        s.Board[i, j].Value = 0;

                        for (int k = 1; k <= 9; k++)
                            s.Board[i, j].Candidates.Add(k);
                    }

            s.RemoveUnPossiableCandidates();

            SuDoku.DiabolicalGameSolver solver = SuDoku.DiabolicalGameSolver.GetSolver();
            solver.SolveProgress += new SuDoku.SolveProgressHandler(this.OnSolveProgress);
            solver.CanSolve(s);
            this.viewer.correctAnswer = s.ToArray();
            solver.SolveProgress -= new SuDoku.SolveProgressHandler(OnSolveProgress);
            this.loadProgress.Hide();
        }
        private void OnSolveProgress()
        {
            if (this.loadProgress.pgsBar.Value < this.loadProgress.pgsBar.Maximum)
                this.loadProgress.pgsBar.Value +=1;

            this.loadProgress.Refresh();
        }

        private void cmds_StateChanged(object sender, SuDoku.OperationStateChangedEventArgs e)
        {
            this.btnUndo.Enabled = cmds.CanUnDo;
            this.btnRedo.Enabled = cmds.CanReDo;
            this.btnUndo.Invalidate();
            this.btnRedo.Invalidate();

            bool finished = true;
            for (int i = 0; i < 9; i++)
                for (int j = 0; j < 9; j++)
                    if (step.Board[i, j].Value != viewer.correctAnswer[i, j])
                        finished = false;

            if (finished)
            {                
                viewer.Refresh();
                System.Windows.Forms.MessageBox.Show("OK");
            }
        }
        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlay));
            this.chkHighLightErrorCell = new System.Windows.Forms.CheckBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnSave = new SuDoku.ImgButton();
            this.btnAutoCandidate = new SuDoku.ImgButton();
            this.btnHint = new SuDoku.ImgButton();
            this.btnRedo = new SuDoku.ImgButton();
            this.btnUndo = new SuDoku.ImgButton();
            this.loadProgress = new SuDoku.LoadProgressBar();
            this.valueSelector = new SuDoku.ValueSelector();
            this.candidateSelector = new SuDoku.CandidateSelector();
            this.viewer = new SuDoku.SuDokuViewer();
            this.SuspendLayout();
            // 
            // chkHighLightErrorCell
            // 
            this.chkHighLightErrorCell.Checked = true;
            this.chkHighLightErrorCell.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHighLightErrorCell.Location = new System.Drawing.Point(119, 244);
            this.chkHighLightErrorCell.Name = "chkHighLightErrorCell";
            this.chkHighLightErrorCell.Size = new System.Drawing.Size(109, 20);
            this.chkHighLightErrorCell.TabIndex = 27;
            this.chkHighLightErrorCell.Text = "Mark Error Cell";
            this.chkHighLightErrorCell.CheckStateChanged += new System.EventHandler(this.chkHighLightErrorCell_CheckStateChanged);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnSave.ImageDisabled")));
            this.btnSave.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnSave.ImagePressed")));
            this.btnSave.Location = new System.Drawing.Point(212, 212);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 23);
            this.btnSave.TabIndex = 28;
            this.btnSave.Text = "imgButton1";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAutoCandidate
            // 
            this.btnAutoCandidate.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoCandidate.Image")));
            this.btnAutoCandidate.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnAutoCandidate.ImageDisabled")));
            this.btnAutoCandidate.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnAutoCandidate.ImagePressed")));
            this.btnAutoCandidate.Location = new System.Drawing.Point(61, 241);
            this.btnAutoCandidate.Name = "btnAutoCandidate";
            this.btnAutoCandidate.Size = new System.Drawing.Size(23, 23);
            this.btnAutoCandidate.TabIndex = 26;
            this.btnAutoCandidate.Text = "imgButton1";
            this.btnAutoCandidate.Click += new System.EventHandler(this.btnAutoCandidate_Click);
            // 
            // btnHint
            // 
            this.btnHint.Image = ((System.Drawing.Image)(resources.GetObject("btnHint.Image")));
            this.btnHint.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnHint.ImageDisabled")));
            this.btnHint.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnHint.ImagePressed")));
            this.btnHint.Location = new System.Drawing.Point(86, 241);
            this.btnHint.Name = "btnHint";
            this.btnHint.Size = new System.Drawing.Size(23, 23);
            this.btnHint.TabIndex = 24;
            this.btnHint.Text = "imgButton1";
            this.btnHint.Click += new System.EventHandler(this.btnHint_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
            this.btnRedo.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnRedo.ImageDisabled")));
            this.btnRedo.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnRedo.ImagePressed")));
            this.btnRedo.Location = new System.Drawing.Point(28, 241);
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(23, 23);
            this.btnRedo.TabIndex = 23;
            this.btnRedo.Text = "imgButton1";
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.Image")));
            this.btnUndo.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnUndo.ImageDisabled")));
            this.btnUndo.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnUndo.ImagePressed")));
            this.btnUndo.Location = new System.Drawing.Point(3, 241);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(23, 23);
            this.btnUndo.TabIndex = 19;
            this.btnUndo.Text = "imgButton1";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // loadProgress
            // 
            this.loadProgress.BackColor = System.Drawing.Color.SteelBlue;
            this.loadProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loadProgress.Location = new System.Drawing.Point(16, 76);
            this.loadProgress.Name = "loadProgress";
            this.loadProgress.Size = new System.Drawing.Size(209, 56);
            this.loadProgress.TabIndex = 14;
            // 
            // valueSelector
            // 
            this.valueSelector.Location = new System.Drawing.Point(3, 212);
            this.valueSelector.Name = "valueSelector";
            this.valueSelector.Size = new System.Drawing.Size(203, 23);
            this.valueSelector.TabIndex = 8;
            // 
            // candidateSelector
            // 
            this.candidateSelector.Location = new System.Drawing.Point(212, 3);
            this.candidateSelector.Name = "candidateSelector";
            this.candidateSelector.Size = new System.Drawing.Size(23, 203);
            this.candidateSelector.TabIndex = 6;
            // 
            // viewer
            // 
            this.viewer.HighLightErrorCell = true;
            this.viewer.Location = new System.Drawing.Point(3, 3);
            this.viewer.Name = "viewer";
            this.viewer.ReadOnly = false;
            this.viewer.Size = new System.Drawing.Size(203, 203);
            this.viewer.TabIndex = 4;
            // 
            // frmPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chkHighLightErrorCell);
            this.Controls.Add(this.btnAutoCandidate);
            this.Controls.Add(this.btnHint);
            this.Controls.Add(this.btnRedo);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.loadProgress);
            this.Controls.Add(this.valueSelector);
            this.Controls.Add(this.candidateSelector);
            this.Controls.Add(this.viewer);
            this.MinimizeBox = false;
            this.Name = "frmPlay";
            this.Text = "SuDoku";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPlay_Closing);
            this.ResumeLayout(false);
        }

        #endregion

        private SuDoku.ImgButton btnUndo;
        private SuDoku.ImgButton btnRedo;
        private SuDoku.ImgButton btnHint;
        private SuDoku.ImgButton btnAutoCandidate;
        private System.Windows.Forms.CheckBox chkHighLightErrorCell;
        private SuDoku.ImgButton btnSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private SuDoku.LoadProgressBar loadProgress;

        private void frmPlay_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SaveGame();
            this.Hide();
            e.Cancel = true;
        }
        private void SaveGame()
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            cmds.WriteToFile(System.IO.Path.Combine(path , "CurrentGame.txt"));
        }

        private void btnUndo_Click(object sender, System.EventArgs e)
        {
            cmds.Undo();
        }

        private void btnRedo_Click(object sender, System.EventArgs e)
        {
            cmds.Redo();
        }

        private void btnHint_Click(object sender, System.EventArgs e)
        {
            SuDoku.Step s = this.viewer.step;
            if (this.viewer.step == null)
                return;
            if (HasErrorInput())
            {
                System.Windows.Forms.MessageBox.Show("Error input exist, can not calculate hint.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            if (IsFinalResult())
                return;

            SuDoku.Step hintStep = (SuDoku.Step)s.Clone();
            FormCollection.autoSolveForm.Show();
            FormCollection.autoSolveForm.Refresh();
            FormCollection.autoSolveForm.Solve(hintStep);
        }
        private bool IsFinalResult()
        {
            SuDoku.Step s = this.viewer.step;
            for (int i = 0; i < 9; i++)                        
                for (int j = 0; j < 9; j++)
                    if (s.Board[i, j].Value != viewer.correctAnswer[i, j])
                        return false;
            return true;
        }
        private void btnAutoCandidate_Click(object sender, System.EventArgs e)
        {
            SuDoku.Step s = this.viewer.step;
            if (this.viewer.step == null)
                return;

            if (this.HasErrorInput())
            {
                System.Windows.Forms.MessageBox.Show("Error input exist, can not auto filter candidates.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }

            cmds.Do(new SuDoku.AutoCandidateCommand(viewer.CurrentRowID,viewer.CurrentColumnID, viewer.step));
        }
        private bool HasErrorInput()
        {
            SuDoku.Step s = this.viewer.step;
            for (int i = 0; i < 9; i++)            
                for (int j = 0; j < 9; j++)       
                    if (s.Board[i, j].Value != 0 && s.Board[i, j].Value != viewer.correctAnswer[i, j])
                        return true;
            return false;
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {            
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            path = System.IO.Path.Combine(path, "SavedGames");
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            saveFileDialog.FileName = System.IO.Path.Combine(path , "NoName.sudoku");
            saveFileDialog.Filter = "SuDuku Saved File(*.sudoku)|*.sudoku";

            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cmds.WriteToFile(saveFileDialog.FileName);
            }
        }

        private void chkHighLightErrorCell_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (this.chkHighLightErrorCell.Checked)
                this.viewer.HighLightErrorCell = true;
            else
                this.viewer.HighLightErrorCell = false;

            this.viewer.Invalidate();
        }
    }
}

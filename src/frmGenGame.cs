/*
 * Lets the user pick a difficulty, generate a puzzle and hand it to the play form. The chosen
 * level selects a solver singleton, and GameGenerator keeps producing puzzles until that solver
 * can solve one, with its progress messages streamed into the list box. Closing only hides the
 * form, so the same instance is reused and InitForm resets it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SuDoku;

namespace SmartDeviceSuDoku
{
    /// <summary>
    /// 自动生成游戏：选难度，GameGenerator 生成该难度解题器能解的题目。
    /// </summary>
    public class frmGenGame : System.Windows.Forms.Form
    {
        private ComboBox cboLevel;
        private Button btnGenerate;
        private ListBox lstMessage;

        public frmGenGame()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.cboLevel = new System.Windows.Forms.ComboBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.lstMessage = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // cboLevel
            // 
            this.cboLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLevel.Items.AddRange(new object[] { "Beginner", "Easy", "Medium", "Tricky", "Fiendish", "Diabolical" });
            this.cboLevel.Location = new System.Drawing.Point(36, 12);
            this.cboLevel.Name = "cboLevel";
            this.cboLevel.Size = new System.Drawing.Size(167, 22);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(36, 44);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(167, 34);
            this.btnGenerate.Text = "Generate Game";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // lstMessage
            // 
            this.lstMessage.Location = new System.Drawing.Point(3, 88);
            this.lstMessage.Name = "lstMessage";
            this.lstMessage.Size = new System.Drawing.Size(234, 200);
            // 
            // frmGenGame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.lstMessage);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.cboLevel);
            this.MinimizeBox = false;
            this.Name = "frmGenGame";
            this.Text = "Auto Generate Game";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmGenGame_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        public void InitForm()
        {
            cboLevel.SelectedIndex = 0;
            lstMessage.Items.Clear();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // The array order matches the combo box items, so SelectedIndex 0 (Beginner) maps to
            // BeginnerGameSolver and 5 maps to DiabolicalGameSolver.
            IGameSolver[] solvers = { BeginnerGameSolver.GetSolver(), EasyGameSolver.GetSolver(), MediumGameSolver.GetSolver(),
                TrickyGameSolver.GetSolver(), FiendishGameSolver.GetSolver(), DiabolicalGameSolver.GetSolver() };
            // Needs a selection, which InitForm provides by setting index 0; an index of -1 would
            // throw here.
            IGameSolver solver = solvers[cboLevel.SelectedIndex];

            lstMessage.Items.Clear();
            GameGenerator generator = new GameGenerator();
            generator.MessageEvent += new MessageHandler(OnMessage);

            // 生成器第一步只保证 Easy 可解：Beginner 解不出的题目重新生成，答案由该难度的解题器算出。
            int[,] question;
            Step s;
            do
            {
                question = generator.Generate(solver);
                s = new Step();
                s.Load(question);
            } while (!solver.CanSolve(s));

            FormCollection.playForm.Show();
            FormCollection.playForm.LoadGame(question, s.ToArray());
            this.Hide();
        }

        private void OnMessage(string message)
        {
            lstMessage.Items.Add(message);
            // Selecting the last item scrolls the newest message into view.
            lstMessage.SelectedIndex = lstMessage.Items.Count - 1;
            // Refresh repaints at once, because generation runs inside the click handler and the
            // list would otherwise not update until the handler returns.
            lstMessage.Refresh();
        }

        private void frmGenGame_Closing(object sender, CancelEventArgs e)
        {
            this.Hide();
            // Cancelling the close keeps the form alive, so the next time it is shown the same
            // instance is used.
            e.Cancel = true;
        }
    }
}

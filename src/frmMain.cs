/*
 * Drives the start menu. Each button shows one of the shared forms held in FormCollection and
 * starts it on a typed-in, generated, saved or resumed game. Whenever the menu is activated, it
 * checks for CurrentGame.txt beside the executable. The play form writes that file when it is
 * closed and cancels the close, hiding itself instead. The continue button is enabled only while
 * that file exists.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using SuDoku;
namespace SmartDeviceSuDoku
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        public frmMain()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            // The play form is shown and repainted before LoadGame. LoadGame reads CurrentGame.txt
            // and replays its commands while advancing the form's progress bar.
            FormCollection.playForm.Show();
            FormCollection.playForm.Refresh();
            FormCollection.playForm.LoadGame();
        }
        public void RefreshBtnState()
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Looks in the directory of the running assembly. That is the same place the play form
            // saves to and its parameterless LoadGame reads from.
            if (System.IO.File.Exists(System.IO.Path.Combine(path , "CurrentGame.txt")))
                this.btnContinue.Enabled = true;
            else
                this.btnContinue.Enabled = false;
        }

        private void frmMain_Activated(object sender, System.EventArgs e)
        {
            // Activated fires again when the hidden play form hands focus back, so a game that was
            // just saved makes Continue available at once.
            RefreshBtnState();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("SuDoku Game\r\n\r\nAuthor:Sam Doe\r\nEmail: sam.doe@mail.example", "About", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        private void btnInputNew_Click(object sender, EventArgs e)
        {
            FormCollection.inputGameForm.Show();
            // Unlike the other buttons, this one runs InitForm before the repaint.
            FormCollection.inputGameForm.InitForm();
            FormCollection.inputGameForm.Refresh();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Saved games are browsed in the SavedGames folder beside the executable, where the
            // play form's save button writes .sudoku files. Cancelling the dialog leaves the play
            // form untouched.
            openFileDialog.InitialDirectory = System.IO.Path.Combine(path , "SavedGames");
            openFileDialog.Filter = "SuDuku Saved File(*.sudoku)|*.sudoku";
            if (this.openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FormCollection.playForm.Show();
                FormCollection.playForm.Refresh();
                FormCollection.playForm.LoadGame(this.openFileDialog.FileName);
            }
        }

        private void btnGenGame_Click(object sender, System.EventArgs e)
        {
            FormCollection.genGameForm.Show();
            FormCollection.genGameForm.Refresh();
            FormCollection.genGameForm.InitForm();
        }

    }
}

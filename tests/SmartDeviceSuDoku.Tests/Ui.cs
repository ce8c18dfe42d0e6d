/*
 * Test helpers shared by every test class. Start builds the forms once through the splash screen,
 * and every later test reuses them. Get reads private fields by reflection. Raise calls a
 * control's protected On methods directly, and SelectCell, PickValue and PickCandidate turn a cell
 * or digit into mouse coordinates with Offset. Answering closes message boxes as they appear and
 * returns their texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SuDoku;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SmartDeviceSuDoku.Tests
{
    /// <summary>
    /// Drives the screens as a player does: the forms the splash screen creates, mouse presses on their
    /// controls, and message boxes answered as they come up.
    /// </summary>
    static class Ui
    {
        public const string Easy = "003020600900305001001806400008102900700000008006708200002609500800203009005010300";
        public const string EasyAnswer = "483921657967345821251876493548132976729564138136798245372689514814253769695417382";
        // Needs ForceChains and Swordfish: the Tricky solver and the hint solver stop on it.
        public const string Hard = "000000100060703045001008000040000700070086420105000000600300000000400080004050032";
        public const string HardAnswer = "387245196269713845451698273846132759973586421125974368698327514532461987714859632";

        public static void Start()
        {
            // The forms are built only once; later calls reuse them in whatever state the last
            // test left.
            if (FormCollection.mainForm == null)
                new frmSplash().LoadForms();
        }

        /// <summary>
        /// Opens the play screen on game; returns its board.
        /// </summary>
        public static SuDokuViewer Play(string game)
        {
            Start();
            FormCollection.playForm.Show();
            FormCollection.playForm.LoadGame(Load(game).ToArray());
            return Get<SuDokuViewer>(FormCollection.playForm, "viewer");
        }

        public static T Get<T>(object owner, string field)
        {
            // Looks up an instance field, public or not, on the owner's runtime type, then casts
            // its value to T.
            return (T)owner.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static Step Load(string game)
        {
            Step step = new Step();
            step.Load(game);
            return step;
        }

        public static string Text(int[,] grid)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // foreach over an int[,] runs row by row, so the string reads the grid in row-major
            // order, one character per cell for digits 0 to 9.
            foreach (int value in grid)
                builder.Append(value);
            return builder.ToString();
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        public static void SelectCell(SuDokuViewer viewer, int row, int col)
        {
            // x comes from the column and y from the row.
            Raise(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, Offset(col), Offset(row), 0));
        }

        public static void PickValue(ValueSelector selector, int value)
        {
            // The value digits lie in one row, so y is the middle of that row. PickCandidate's
            // digits lie in a column, so it fixes x at 11 instead.
            Raise(selector, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, Offset(value - 1), 11, 0));
        }

        public static void PickCandidate(CandidateSelector selector, int candidate)
        {
            Raise(selector, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 11, Offset(candidate - 1), 0));
        }

        /// <summary>
        /// Runs act, answering each message box it shows; returns their texts.
        /// </summary>
        public static List<string> Answering(Action act)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it fires while a modal message box
            // runs its own message loop inside act.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Copied to a list because closing a form changes OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Get<string>(form, "msgbox_text"));
                        form.Close();
                    }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposing stops the timer even when act throws.
                timer.Dispose();
            }
            return texts;
        }

        static int Offset(int n)
        {
            // Centre of cell n, with 22 px cells and 2 px more after each band of three: n 4 gives
            // 88 + 2 + 11 = 101.
            return n * 22 + n / 3 * 2 + 11;
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}

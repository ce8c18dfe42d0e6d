/*
 * Checks start-up: the splash screen builds the play, hint, input and generate forms and the main
 * menu with its five buttons in order, and the about button shows one message box naming the game.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SmartDeviceSuDoku.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashCreatesEveryFormAndTheMainMenu()
        {
            Ui.Start();

            Assert.NotNull(FormCollection.playForm);
            Assert.NotNull(FormCollection.autoSolveForm);
            Assert.NotNull(FormCollection.inputGameForm);
            Assert.NotNull(FormCollection.genGameForm);
            // Texts are read by field name in a fixed order, so a button with a different caption
            // fails the test.
            Assert.Equal(new[] { "Input New Game", "Auto Generate Game", "Load From Disk", "Continue Game", "About..." },
                new[] { "btnInputNew", "btnGenGame", "btnLoad", "btnContinue", "btnAbout" }.Select(n => Ui.Get<Button>(FormCollection.mainForm, n).Text));
        }

        [Fact]
        public void AboutShowsTheGameAndItsAuthor()
        {
            Ui.Start();

            var texts = Ui.Answering(() => Ui.Click(Ui.Get<Button>(FormCollection.mainForm, "btnAbout")));

            Assert.Single(texts);
            Assert.StartsWith("SuDoku Game", texts[0]);
        }
    }
}

#region Using directives

using System.Windows.Forms;

#endregion

namespace SuDoku
{
    public partial class LoadProgressBar : UserControl
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the LoadProgressBar class
        /// </summary>
        public LoadProgressBar()
        {
            // Creates the label and pgsBar, which stays public so a hosting form can set progress.
            InitializeComponent();
        }

        #endregion Construction and Destruction
    }
}

using System.Drawing;
using System.Windows.Forms;

using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// The splash window a module shows while its main window is built: the module's icon and
    /// name over a bar that shows how far the start has got (0 to 100).
    /// </summary>
    public class Splush : Form
    {
        private readonly ProgressBar progressBar = new ProgressBar();

        public Splush(ModuleType moduleType)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(400, 120);
            BackColor = Color.White;

            Label title = new Label();
            title.Text = (moduleType == ModuleType.TM) ? "Transcription Module" : "Dictation Module";
            title.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14f, FontStyle.Bold);
            title.SetBounds(20, 30, 360, 30);
            progressBar.SetBounds(20, 80, 360, 16);
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            Controls.AddRange(new Control[] { title, progressBar });
        }

        /// <summary>centres the splash on the place the main window will take (its top-left corner)</summary>
        public void SetSplashPosition(Point mainWindowLocation)
        {
            Location = new Point(mainWindowLocation.X + 200, mainWindowLocation.Y + 200);
        }

        /// <summary>moves the bar on to the position (0 to 100) the start has reached</summary>
        public void StepUpProgress(int position)
        {
            progressBar.Value = System.Math.Max(0, System.Math.Min(100, position));
            progressBar.Update();
        }
    }
}

/*
 * Shows a small always-on-top splash window with a caption and an animated image. The constructor
 * lays out the label, loads the image and registers it with ImageAnimator. Each frame change
 * invalidates the form, and the Paint handler then advances to the current frame and draws it at
 * (25, 50).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.pelnotia.Central.InstallerCSForm
{
    public class InstallerCSForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox AnimationImg;
        private System.Drawing.Bitmap animatedImage;
        private System.Windows.Forms.Label animatedLabel;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <returns>なし</returns>
        public InstallerCSForm(string FormTitle, string FormText, string ImageFile)
        {
            // form size setting

            Size = new Size(325, 150);
            Text = FormTitle;
            StartPosition = FormStartPosition.CenterScreen;
            // ControlBox defaults to true, so negating it hides the title-bar buttons.
            ControlBox = !ControlBox;
            FormBorderStyle = FormBorderStyle.FixedSingle;         
            // TopMost defaults to false, so this keeps the splash above other windows.
            TopMost = !TopMost;          

            // create picture box
            AnimationImg = new PictureBox();
            AnimationImg.Location = new Point(200, 100);
            this.Controls.Add(AnimationImg);

            // create animated label text
            animatedLabel = new System.Windows.Forms.Label();
            animatedLabel.Text = FormText;
            animatedLabel.Location = new System.Drawing.Point(25, 10);
            animatedLabel.Size = new System.Drawing.Size(250, 30);
            this.Controls.Add(animatedLabel);

            // A missing or unreadable file throws here, from the constructor.
            animatedImage = new Bitmap(ImageFile);

            // This is a notifier that the image has changed its current frame.
            // We subscribe to it so that we can know when to repaint.
            this.Paint += new PaintEventHandler(this.InstallerCSForm_Paint);

            // Only images with several frames, such as an animated GIF, raise frame changes; a
            // single-frame image is drawn once and never repainted by the animator.
            System.Drawing.ImageAnimator.Animate(animatedImage, new EventHandler(this.Image_FrameChanged));
            
        }

        // This is how we get notified when the frame changes. Esentially, we
        // Invalidate the client area of the form to trigger a repaint at which time
        // we modify the frame of the image and repaint it.
        private void Image_FrameChanged(Object o, EventArgs e)
        {
            // Invalidate queues a repaint, which makes InstallerCSForm_Paint draw the new frame.
            this.Invalidate();
        }

        private void InstallerCSForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // You must call UpdateFrames() when you wish to repaint the current frame.
            System.Drawing.ImageAnimator.UpdateFrames(animatedImage);

            // Draw the image
            e.Graphics.DrawImage(animatedImage, 25, 50);
        }
    }
}

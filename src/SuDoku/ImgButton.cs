/*
 * Custom-painted control that draws one of three images at its top-left corner: the disabled image
 * when disabled, the pressed image while the mouse is down, and otherwise the normal image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SuDoku
{
    /// <summary>
    /// 图片按钮：按状态画 Image、ImageDisabled 或 ImagePressed。
    /// </summary>
    public class ImgButton : System.Windows.Forms.Control
    {
        private bool pressed = false;

        public Image Image;
        public Image ImageDisabled;
        public Image ImagePressed;

        protected override void OnPaint(PaintEventArgs pe)
        {
            // A disabled control shows ImageDisabled even while pressed. When the chosen image is
            // null, only the background is painted.
            Image image = !Enabled ? ImageDisabled : (pressed ? ImagePressed : Image);
            pe.Graphics.Clear(BackColor);
            if (image != null)
                pe.Graphics.DrawImage(image, 0, 0);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressed = true;
            // Invalidate forces a repaint so the pressed image appears at once.
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }
    }
}

// Stand-in for Skybound VisualTips (commercial, served by no registry): only what BTPropertyGrid uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Skybound.VisualTips.Rendering;

namespace Skybound.VisualTips.Rendering
{
    public enum VisualTipOfficePreset
    {
        Default, Smoke
    }

    public enum VisualTipOfficeBackgroundEffect
    {
        None, Gradient, Glow
    }

    public abstract class VisualTipRenderer
    {
        public Color TextColor { get; set; } = SystemColors.InfoText;

        public abstract void DrawBackground(Graphics g, Rectangle bounds);
    }

    public class VisualTipOfficeRenderer : VisualTipRenderer
    {
        public VisualTipOfficePreset Preset { get; set; }
        public VisualTipOfficeBackgroundEffect BackgroundEffect { get; set; }

        public override void DrawBackground(Graphics g, Rectangle bounds)
        {
            Color back = Preset == VisualTipOfficePreset.Smoke ? Color.Gainsboro : SystemColors.Info;
            Color top = BackgroundEffect == VisualTipOfficeBackgroundEffect.None ? back : Color.White;
            using (Brush brush = new LinearGradientBrush(bounds, top, back, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, bounds);
            }
            g.DrawRectangle(Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }
    }
}

namespace Skybound.VisualTips
{
    public enum VisualTipDisplayMode
    {
        Default, Form
    }

    [Flags]
    public enum VisualTipDisplayOptions
    {
        None = 0, Bold = 1, Underline = 2, Attention = 4, Fade = 8
    }

    public class VisualTip
    {
        private Font font = SystemFonts.DefaultFont;

        public string Title { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public Image Image { get; set; }

        public Font Font
        {
            get { return font; }
            set { font = value ?? SystemFonts.DefaultFont; }
        }
    }

    public class VisualTipProvider
    {
        private TipForm form;
        private Control owner;

        public VisualTipRenderer Renderer { get; set; } = new VisualTipOfficeRenderer();
        public VisualTipDisplayMode DisplayMode { get; set; }
        public double Opacity { get; set; } = 1d;

        public bool IsTipDisplayed
        {
            get { return form != null; }
        }

        // ShowTip alone shows tips.
        public void SetVisualTip(object component, VisualTip tip)
        {
        }

        // Below screenRect till a click or control loses focus; options ignored.
        public void ShowTip(VisualTip tip, Rectangle screenRect, Control control, VisualTipDisplayOptions options)
        {
            HideTip();
            form = new TipForm(tip, Renderer);
            form.Location = new Point(screenRect.Left, screenRect.Bottom);
            form.Opacity = Opacity;
            form.Click += delegate { HideTip(); };
            form.FormClosed += delegate { HideTip(); };
            owner = control;
            owner.LostFocus += OwnerLostFocus;
            // Mono ignores ShowWithoutActivation but does not focus a disabled form.
            form.Enabled = false;
            form.Show();
            form.Enabled = true;
        }

        public void HideTip()
        {
            if (form != null)
            {
                TipForm closing = form;
                form = null;
                owner.LostFocus -= OwnerLostFocus;
                closing.Close();
            }
        }

        private void OwnerLostFocus(object sender, EventArgs e)
        {
            HideTip();
        }
    }

    internal sealed class TipForm : Form
    {
        private const int Pad = 6;
        private const TextFormatFlags Flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
        private readonly VisualTip tip;
        private readonly VisualTipRenderer renderer;
        private readonly Font bold;
        private readonly Rectangle title, text, footer;

        // The image, and on its right the title, the text and the footer.
        public TipForm(VisualTip tip, VisualTipRenderer renderer)
        {
            this.tip = tip;
            this.renderer = renderer;
            bold = new Font(tip.Font, FontStyle.Bold);
            Disposed += delegate { bold.Dispose(); };
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            int x = tip.Image == null ? Pad : tip.Image.Width + 2 * Pad;
            title = Place(tip.Title, bold, x, 0);
            text = Place(tip.Text, tip.Font, x, title.Bottom);
            footer = Place(tip.FooterText, tip.Font, x, text.Bottom);
            int bottom = Math.Max(footer.Bottom, tip.Image == null ? 0 : tip.Image.Height + Pad);
            ClientSize = new Size(Math.Max(title.Right, Math.Max(text.Right, footer.Right)) + Pad, bottom + Pad);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private static Rectangle Place(string s, Font font, int x, int y)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new Rectangle(x, y, 0, 0);
            }
            return new Rectangle(new Point(x, y + Pad), TextRenderer.MeasureText(s, font, new Size(300, 0), Flags));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            renderer.DrawBackground(e.Graphics, ClientRectangle);
            if (tip.Image != null)
            {
                e.Graphics.DrawImage(tip.Image, Pad, Pad, tip.Image.Width, tip.Image.Height);
            }
            TextRenderer.DrawText(e.Graphics, tip.Title, bold, title, SystemColors.InfoText, Flags);
            TextRenderer.DrawText(e.Graphics, tip.Text, tip.Font, text, renderer.TextColor, Flags);
            TextRenderer.DrawText(e.Graphics, tip.FooterText, tip.Font, footer, SystemColors.GrayText, Flags);
        }
    }
}

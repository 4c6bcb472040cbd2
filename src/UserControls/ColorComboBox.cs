/*
 * A drop-down list of 128 palette entries by name, each drawn as white text with a black outline
 * over a vertical gradient of that entry's own color. Items are added only outside design mode,
 * and an item's index doubles as its palette index when drawing. Focused, selected or hot-lit
 * items get the plain system background instead of the gradient.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DfliConv2Gui.UserControls {
    public class ColorComboBox : ComboBox {
        public ColorComboBox() {
            // OwnerDrawFixed makes WinForms call OnDrawItem for every item, and DropDownList
            // prevents typing free text.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            MaxDropDownItems = 16;

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                Items.Clear();

                // The byte counter covers indices 0 to 127, in the same order OnDrawItem uses to
                // look up colors.
                for (byte i = 0; i < 128; i++) {
                    Items.Add(Palette.GetFullColorName(i));
                }
            }
        }

        /// <summary>
        /// Converts the font's point size to pixels at the given DPI (9 pt at 96 dpi gives 12 px)
        /// and moves the text down by a quarter of the spare height. Returns a bold outline path
        /// that the caller disposes.
        /// </summary>
        private static GraphicsPath GetStringPath(string s, float dpi, RectangleF rect, Font font, StringFormat format) {
            GraphicsPath retVal = new GraphicsPath();

            // convert font size into appropriate coordinates
            float emSize = dpi * font.SizeInPoints / 72f;

            rect = new RectangleF(rect.X, rect.Y + ((rect.Height - emSize) / 4), rect.Width, rect.Height - 1);

            retVal.AddString(s, font.FontFamily, (int)FontStyle.Bold, emSize, rect, format);

            return retVal;
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            if (e.Index < 0) return;

            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;

            // True when the item is focused or selected, or is hot-lit. Every other item gets a
            // gradient running from 15% brighter at the top to 15% darker at the bottom.
            bool simple = !((e.State & DrawItemState.Focus) != DrawItemState.Focus &&
                            (e.State & DrawItemState.Selected) != DrawItemState.Selected) ||
                          (e.State & DrawItemState.HotLight) == DrawItemState.HotLight;

            if (simple) {
                e.DrawBackground();
            } else {
                Color baseColor = Palettes.Default[(byte)e.Index];
                Color brightColor = Palettes.ChangeBrightness(baseColor, 1.15f);
                Color darkColor = Palettes.ChangeBrightness(baseColor, .85f);

                using (LinearGradientBrush b = new LinearGradientBrush(new Point(0, 0), new Point(0, e.Bounds.Height), brightColor, darkColor))
                    e.Graphics.FillRectangle(b, e.Bounds);
            }

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // The path is stroked with a 2 px black pen before being filled white, so the text
            // stays readable on any palette color.
            using (GraphicsPath p = GetStringPath(Items[e.Index].ToString(), e.Graphics.DpiX, e.Bounds, Font, StringFormat.GenericTypographic)) {
                using (var pen = new Pen(Color.Black, 2))
                    e.Graphics.DrawPath(pen, p);
                e.Graphics.FillPath(Brushes.White, p);
            }

            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) e.DrawFocusRectangle();
        }
    }
}

/*
 * Draws one title string centred across the printable width in a set font and colour, and reports
 * its height as the wrapped text plus half a line.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Printing.DataGridViewPrint.Tools
{
    /// <summary>
    /// The title printed centred above the table on the first page.
    /// </summary>
    public class TitlePrintBlock : PrintBlock
    {
        public string Title { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }

        public override SizeF GetSize(Graphics g, DocumentMetrics metrics)
        {
            SizeF size = g.MeasureString(Title, Font, (int)metrics.PrintAbleWidth);
            // Width is always the full printable width. Height is the title wrapped to that width
            // plus half the font's line height, which leaves a gap below the title.
            return new SizeF(metrics.PrintAbleWidth, size.Height + Font.GetHeight(g) / 2);
        }

        public override void Draw(Graphics g, Dictionary<CodeEnum, string> codes)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            g.DrawString(Title, Font, new SolidBrush(ForeColor), Rectangle, stringFormat);
        }
    }
}

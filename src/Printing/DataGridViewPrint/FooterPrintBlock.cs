/*
 * Prints the page footer "Str <current> z <count>" in 9-point Tahoma, right-aligned in the block's
 * rectangle and without wrapping.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MelviRia;
using System.Collections.Generic;

namespace Printing.DataGridViewPrint
{
    public class FooterPrintBlock : PrintBlock
    {
        private Font font = new Font("Tahoma", 9f, GraphicsUnit.Point);
        #region constructors

        public FooterPrintBlock()
        {
        }

        #endregion constructors

        public override SizeF GetSize(Graphics g, DocumentMetrics metrics)
        {
            // The size is measured on the fixed text "Str X z Y", not on the real page numbers.
            return g.MeasureString("Str X z Y", font);
        }

        public override void Draw(Graphics g, Dictionary<CodeEnum, string> codes)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.Word;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.Alignment = StringAlignment.Far;
            // codes must hold both CurrentPage and PageCount; a missing key makes the Dictionary
            // indexer throw.
            g.DrawString(string.Format("Str {0} z {1}", codes[CodeEnum.CurrentPage], codes[CodeEnum.PageCount]),
                            font,
                            Brushes.Black,
                            base.Rectangle,
                            stringFormat);
        }
    }
}

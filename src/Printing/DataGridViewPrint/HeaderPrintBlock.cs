/*
 * Prints the page header: an optional logo at its natural size at 10,10 and, centered across the
 * block, the title read from the LAB configuration entry in 7-point Tahoma. The constructor loads
 * logo.png if it exists and takes its pixel height as the image height, otherwise 10. GetSize uses
 * the larger of that height plus 2 and the title height, and the larger of the printable width and
 * the title width.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MelviRia;
using System.Collections.Generic;
using System.IO;

namespace Printing.DataGridViewPrint
{
    internal class HeaderPrintBlock : PrintBlock
    {
        private Image logo;
        string tit;
        float imgHeight = 10f;
        private string n_logo = "logo.png";
        private Font font = new Font("Tahoma", 7f, GraphicsUnit.Point);
        
        #region constructors

        public HeaderPrintBlock(Db _db)
        {
            // The path is relative, so the file is looked up in the process's working directory.
            if (File.Exists(n_logo))
                logo = Image.FromFile(n_logo);
            if (logo != null)
                imgHeight = logo.Height;
            tit = _db.GetKonfig("LAB");
        }
        #endregion constructors

        public override SizeF GetSize(Graphics g, DocumentMetrics metrics)
        {
            SizeF size = new SizeF(metrics.PrintAbleWidth, imgHeight+2);
            SizeF fontSize = g.MeasureString(tit, font);
            if(size.Height<fontSize.Height)
                size.Height=fontSize.Height;
            if(size.Width<fontSize.Width)
                size.Width=fontSize.Width;
            return size;
        }

        public override void Draw(Graphics g, Dictionary<CodeEnum, string> codes)
        {
            // logo
            GraphicsUnit units = GraphicsUnit.Pixel;
            RectangleF bounds = logo != null ? logo.GetBounds(ref units) : RectangleF.Empty;
            float scale = imgHeight/bounds.Height;
            // The logo is drawn only if it was loaded and the file still exists at print time.
            if (logo != null && File.Exists(n_logo))
                g.DrawImage(logo, 10, 10);
            // tytuł
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.Word;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            // Centered, unwrapped text inside base.Rectangle; the title may overlap the logo drawn
            // at the left.
            stringFormat.Alignment = StringAlignment.Center;            
            g.DrawString(tit,
                            font,
                            Brushes.Black,
                            base.Rectangle,
                            stringFormat);
        }

    }
}

/*
 * Prints a page laid out from a list of WinForms Labels, placing each label's text or image at the
 * label's own position, size and font. An optional logo.png from the working directory goes in the
 * top corner. A label with the text "break" ends the page: the labels already printed are removed
 * from the list, so the next page starts with the labels after it. The ck list must be assigned
 * before printing, because only the List<Label> constructor sets it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


namespace MelviRia
{
    class PCPrint : PrintDocument
    {
        private string _text;
        private int margin = 0;
        private bool multi = false;
        private bool was_logo = false;
        public Db db = null;

        private Font _font = new Font("Times New Roman", 10);

        public bool head_img = true;
        public string TextToPrint
        {
            get { return _text; }
            set { _text = value; }
        }

        public Font PrinterFont
        {
            get { return _font; }
            set { _font = value; }
        }

        public List<Label> ck;
        /// <summary>
        /// Static, so the text offset is shared by all instances; it is reset to 0 after each text
        /// label.
        /// </summary>
        private static int curChar = 0;
        /// <summary>
        /// White pen used to paint over the edges of images drawn from temporary files.
        /// </summary>
        Pen p = new Pen(Color.White);


        public PCPrint(List<Label> _ck)
        {
            _text = string.Empty;
            ck = _ck;

        }

        public PCPrint()
        {
            _text = string.Empty;
        }

        public PCPrint(int _margin, bool _multi)
        {
            multi = _multi;
            margin = _margin;
            _text = string.Empty;
        }

        public PCPrint(string str)
        {
            _text = str;
        }

        protected void OnPrintPage(PrintEventArgs e)
        {
            if (_font == null)
            {
                _font = new Font("Times New Roman", 10);
            }

        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Page size is read from DefaultPageSettings, with height and width swapped in
            // landscape so h is always the vertical extent.
            DefaultPageSettings.Margins.Left = 200;

            int h;
            int w;

            h = DefaultPageSettings.PaperSize.Height;
            w = DefaultPageSettings.PaperSize.Width;
            if (DefaultPageSettings.Landscape)
            {
                int h1 = h;
                h = w;
                w = h1;
            }
            int charactersOnPage;
            int linesPerPage;

            // With multi set, the logo is drawn only on the first page, and was_logo stops it on
            // later pages.
            if (head_img && (!multi || !was_logo))
            {
                string fn = "logo.png";
                was_logo = true;
                if (File.Exists(fn))
                    using (Image logo = Image.FromFile(fn)) e.Graphics.DrawImage(logo, 10 + margin, 10);
            }

            List<Label> rp = new List<Label>();
            foreach (Label lab in ck)
            {
                // Shifts the label itself in place, so the margin is added each time a label
                // passes through here.
                lab.Left += margin;
                PrinterFont = lab.Font;
                _text = lab.Text;
                int textLen = h / PrinterFont.Height;
                RectangleF printRectangle = new RectangleF(lab.Left, lab.Top, lab.Width, lab.Height);
                rp.Add(lab);

                // Text under the temp directory is treated as an image file path; the image is
                // stretched into the label's rectangle, and a missing file prints nothing.
                if (_text.StartsWith(System.IO.Path.GetTempPath()))
                {
                    if (File.Exists(_text))
                    {
                        using (Image img = Image.FromFile(_text)) e.Graphics.DrawImage(img, lab.Left, lab.Top, lab.Width, lab.Height);
                        // Draws seven white outlines of the label's size, offset diagonally from 4
                        // pixels right and down to 2 pixels up and left, covering the image
                        // border.
                        for (int x = -4; x <= 2; x++)
                            e.Graphics.DrawRectangle(p, lab.Left - x, lab.Top - x, lab.Width, lab.Height);
                    }
                }
                else
                {
                    if (_text == "break")
                    {
                        // Removes every label printed on this page, including the break label,
                        // before asking for another page.
                        foreach (Label rrp in rp) ck.Remove(rrp);
                        e.HasMorePages = true;
                        return;
                    }
                    StringFormat newStringFormat = new StringFormat(StringFormatFlags.LineLimit);
                    // The Tag must be a non-null string: "R" right-aligns, "C" centres, and
                    // anything else stays left.
                    string al = (string)lab.Tag;
                    if (al.Length > 0)
                    {
                        if (al == "R")
                        {
                            newStringFormat.Alignment = StringAlignment.Far;
                        }
                        else if (al == "C")
                        {
                            newStringFormat.Alignment = StringAlignment.Center;
                        }

                    }

                    e.Graphics.MeasureString(_text.Substring
                        (RemoveZeros(ref curChar)),
                        PrinterFont, new SizeF(w, h), newStringFormat,
                        out charactersOnPage, out linesPerPage);

                    e.Graphics.DrawString(_text.Substring(RemoveZeros(ref curChar)),
                       PrinterFont, Brushes.Black, printRectangle, newStringFormat);

                    curChar += charactersOnPage;

                    e.HasMorePages = false;
                    if (db != null)
                        db.printing = false;
                    curChar = 0;
                }
            }

        }
        /// <summary>
        /// Moves the index past NUL characters and returns it; the ref argument is advanced too.
        /// </summary>
        public int RemoveZeros(ref int value)
        {
            while (value < _text.Length && _text[value] == 0)
            {
                value++;
            }
            return value;
        }

    }
}

/*
 * Prints a DataGridView's visible rows as a bordered table across as many pages as needed. Create
 * binds a provider to a PrintDocument's BeginPrint and PrintPage events and replaces any earlier
 * provider on the same document. Each print run starts at page 0. The first PrintPage call runs
 * Layout, which fixes column widths, row heights and the first row of every page, and later pages
 * reuse those results. Header and footer blocks are drawn on each page and the title only on the
 * first; each block gets the page number codes in its Draw call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Printing.DataGridViewPrint.Tools
{
    /// <summary>
    /// Prints the visible rows of a DataGridView through a PrintDocument: on each page the header
    /// block, the column headers, the rows that fit and the footer block; the title on the first
    /// page only. The pages are laid out when the first page is printed, so the page count is known.
    /// </summary>
    public class PrintingDataGridViewProvider
    {
        // The provider hooked to each document: a new Create unhooks the previous one.
        private static ConditionalWeakTable<PrintDocument, PrintingDataGridViewProvider> hooked = new ConditionalWeakTable<PrintDocument, PrintingDataGridViewProvider>();
        private DataGridView grid;
        private bool pageNumbers, matchWidths, headerStyles;
        private PrintBlock title, header, footer;
        private List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
        private List<DataGridViewRow> rows = new List<DataGridViewRow>();
        /// <summary>
        /// Index into rows of the first row on each page; its Count is the page count.
        /// </summary>
        private List<int> pageStarts = new List<int>();
        /// <summary>
        /// widths holds one entry per visible column after scaling; heights holds one per row, each
        /// the tallest cell in that row plus 4.
        /// </summary>
        private float[] widths, heights;
        private float colHeight, titleHeight, headerHeight, footerHeight;
        /// <summary>
        /// Zero-based index of the page being printed; it also indexes pageStarts.
        /// </summary>
        private int page;

        public static PrintingDataGridViewProvider Create(PrintDocument printDocument, DataGridView dataGridView, bool pageNumbers, bool matchColumnWidths, bool useHeaderStyles, PrintBlock titleBlock, PrintBlock headerBlock, PrintBlock footerBlock)
        {
            PrintingDataGridViewProvider p;
            // Unhooking first means a reused PrintDocument runs only the new provider's handlers;
            // otherwise both providers would draw on each page.
            if (hooked.TryGetValue(printDocument, out p))
            {
                printDocument.BeginPrint -= p.BeginPrint;
                printDocument.PrintPage -= p.PrintPage;
                hooked.Remove(printDocument);
            }
            p = new PrintingDataGridViewProvider();
            p.grid = dataGridView;
            p.pageNumbers = pageNumbers;
            p.matchWidths = matchColumnWidths;
            p.headerStyles = useHeaderStyles;
            p.title = titleBlock;
            p.header = headerBlock;
            p.footer = footerBlock;
            printDocument.BeginPrint += p.BeginPrint;
            printDocument.PrintPage += p.PrintPage;
            hooked.Add(printDocument, p);
            return p;
        }

        private void BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting here makes a second Print of the same document lay out again and start
            // from the first page.
            page = 0;
        }

        private Font HeaderFont()
        {
            return headerStyles && grid.ColumnHeadersDefaultCellStyle.Font != null ? grid.ColumnHeadersDefaultCellStyle.Font : grid.Font;
        }

        private float BlockHeight(PrintBlock b, Graphics g, DocumentMetrics metrics)
        {
            // A missing block takes no height.
            return b == null ? 0 : b.GetSize(g, metrics).Height;
        }

        /// <summary>
        /// Column widths (the grid's, fitted to the page when matchWidths, shrunk to it when too wide),
        /// row heights and the first row of each page.
        /// </summary>
        private void Layout(Graphics g, RectangleF area, DocumentMetrics metrics)
        {
            // Layout runs once per print run, so columns or rows hidden or changed since the last
            // print are picked up here.
            columns.Clear();
            rows.Clear();
            pageStarts.Clear();
            foreach (DataGridViewColumn c in grid.Columns)
                if (c.Visible) columns.Add(c);
            foreach (DataGridViewRow r in grid.Rows)
                if (r.Visible && !r.IsNewRow) rows.Add(r);
            float total = 0;
            foreach (DataGridViewColumn c in columns) total += c.Width;
            // Example: columns 100 and 300 wide total 400. On a 600-wide area scale is 1.5 with
            // matchWidths and 1 without it. On a 300-wide area scale is 0.75 either way, giving
            // widths of 75 and 225.
            float scale = matchWidths || total > area.Width ? area.Width / total : 1;
            widths = new float[columns.Count];
            colHeight = 0;
            for (int i = 0; i < columns.Count; i++)
            {
                widths[i] = columns[i].Width * scale;
                // Header row height is the tallest header text wrapped to its column width, plus 4
                // for the 2-unit padding that DrawCell leaves on each side.
                colHeight = Math.Max(colHeight, g.MeasureString(columns[i].HeaderText, HeaderFont(), (int)widths[i]).Height + 4);
            }
            heights = new float[rows.Count];
            for (int j = 0; j < rows.Count; j++)
                for (int i = 0; i < columns.Count; i++)
                {
                    DataGridViewCell cell = rows[j].Cells[columns[i].Index];
                    // Cells are measured with the same formatted text and inherited font that
                    // PrintPage later draws, so measured and drawn heights agree.
                    heights[j] = Math.Max(heights[j], g.MeasureString(Convert.ToString(cell.FormattedValue), cell.InheritedStyle.Font, (int)widths[i]).Height + 4);
                }
            titleHeight = BlockHeight(title, g, metrics);
            headerHeight = BlockHeight(header, g, metrics);
            footerHeight = BlockHeight(footer, g, metrics);
            // room is the height left for the title and rows once the header, footer and column
            // headers are taken off; those three appear on every page.
            float room = area.Height - headerHeight - footerHeight - colHeight;
            // The title is only on the first page, so that page starts with its height already
            // used and later pages start from 0.
            float used = titleHeight;
            pageStarts.Add(0);
            for (int j = 0; j < rows.Count; j++)
            {
                // A new page starts when a row would overflow, but never at the row that already
                // opens a page, so a row taller than room still gets a page of its own. Example:
                // room 100, title 20, heights 40, 30, 50: rows 0 and 1 bring used to 90, row 2
                // would make 140, so the second page starts at row 2. With no rows, pageStarts
                // stays [0] and one page of column headers prints.
                if (used + heights[j] > room && j > pageStarts[pageStarts.Count - 1])
                {
                    pageStarts.Add(j);
                    used = 0;
                }
                used += heights[j];
            }
        }

        private void DrawCell(Graphics g, string text, Font font, Color back, RectangleF r)
        {
            // Color.Empty means no fill; PrintPage passes it for data cells and for headers when
            // header styles are off.
            if (!back.IsEmpty) g.FillRectangle(new SolidBrush(back), r);
            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
            g.DrawString(text, font, Brushes.Black, new RectangleF(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 4));
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            RectangleF area = e.MarginBounds;
            // Layout needs the page Graphics and margin bounds, which only PrintPage supplies, so
            // it runs on the first page of each run.
            if (page == 0)
                Layout(g, area, new DocumentMetrics { PrintAbleWidth = area.Width });
            Dictionary<CodeEnum, string> codes = new Dictionary<CodeEnum, string>();
            // With page numbers off, both codes are empty strings.
            codes[CodeEnum.CurrentPage] = pageNumbers ? (page + 1).ToString() : "";
            codes[CodeEnum.PageCount] = pageNumbers ? pageStarts.Count.ToString() : "";
            float y = area.Top;
            if (header != null)
            {
                header.Rectangle = new RectangleF(area.Left, y, area.Width, headerHeight);
                header.Draw(g, codes);
                y += headerHeight;
            }
            if (title != null && page == 0)
            {
                title.Rectangle = new RectangleF(area.Left, y, area.Width, titleHeight);
                title.Draw(g, codes);
                y += titleHeight;
            }
            float x = area.Left;
            for (int i = 0; i < columns.Count; i++)
            {
                DrawCell(g, columns[i].HeaderText, HeaderFont(), headerStyles ? grid.ColumnHeadersDefaultCellStyle.BackColor : Color.Empty, new RectangleF(x, y, widths[i], colHeight));
                x += widths[i];
            }
            y += colHeight;
            // end is the next page's first row, or rows.Count on the last page.
            int end = page + 1 < pageStarts.Count ? pageStarts[page + 1] : rows.Count;
            for (int j = pageStarts[page]; j < end; j++)
            {
                x = area.Left;
                for (int i = 0; i < columns.Count; i++)
                {
                    DataGridViewCell cell = rows[j].Cells[columns[i].Index];
                    DrawCell(g, Convert.ToString(cell.FormattedValue), cell.InheritedStyle.Font, Color.Empty, new RectangleF(x, y, widths[i], heights[j]));
                    x += widths[i];
                }
                y += heights[j];
            }
            if (footer != null)
            {
                // The footer is pinned to the bottom margin, not placed after the last row.
                footer.Rectangle = new RectangleF(area.Left, area.Bottom - footerHeight, area.Width, footerHeight);
                footer.Draw(g, codes);
            }
            page++;
            // Setting HasMorePages to false after the last page ends the print run.
            e.HasMorePages = page < pageStarts.Count;
        }
    }
}

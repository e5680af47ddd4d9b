using System.Collections.Generic;
using System.Drawing;

namespace Printing.DataGridViewPrint
{
    /// <summary>
    /// The codes a block may print: the number of the page being printed and the page count.
    /// </summary>
    public enum CodeEnum
    {
        CurrentPage,
        PageCount
    }

    /// <summary>
    /// The width of the page that is printed on, less the margins.
    /// </summary>
    public class DocumentMetrics
    {
        public float PrintAbleWidth;
    }

    /// <summary>
    /// A block printed on a page (title, header, footer): it tells its size and draws itself into
    /// the Rectangle it was given.
    /// </summary>
    public abstract class PrintBlock
    {
        private RectangleF rectangle;

        public virtual RectangleF Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        public abstract SizeF GetSize(Graphics g, DocumentMetrics metrics);

        public abstract void Draw(Graphics g, Dictionary<CodeEnum, string> codes);
    }
}

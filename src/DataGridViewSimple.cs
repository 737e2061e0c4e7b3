/*
 * Paints a DataGridView entirely by itself into an off-screen bitmap, with spreadsheet-style
 * headers (letters for columns, 1-based numbers for rows), leading frozen columns and rows given
 * by FrozenColumn and FrozenRow, and mouse selection of cell ranges, whole columns and whole rows.
 * Painting, hit-testing and menu placement share one layout model: the header comes first, then
 * bands 0 to the frozen index, then scrolled bands from FirstDisplayedScrollingColumnIndex or
 * FirstDisplayedScrollingRowIndex. Dragging a divider resizes its band and copies the size to
 * every fully selected band, and double-clicking a divider sizes bands to their text. Bulk
 * selection updates are wrapped in PauseSelectionChanged set to true and then false, so
 * OnSelectionChanged runs once afterwards and repaints the header shading. Many overrides take a
 * separate path under Mono, chosen by the static mono flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CsvEditor
{
    public class DataGridViewSimple : DataGridView
    {
        /// <summary>
        /// True when the runtime defines the Mono.Runtime type. It is worked out once per process
        /// and picks the Mono-only branches throughout the class.
        /// </summary>
        private static readonly bool mono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// The bitmap is created, and recreated on a size change, only in OnPaint. Divider
        /// double-click autosizing also uses backBufferGraphics to measure text, so that autosizing
        /// does nothing before the first paint.
        /// </summary>
        private Bitmap backBuffer;
        private Graphics backBufferGraphics;

        /// <summary>
        /// Set by a press on a row header, a column header or the corner, so that a following left
        /// drag in OnMouseMove extends the selection by whole rows or columns instead of by a cell
        /// rectangle.
        /// </summary>
        private bool moveFullColumnSelected;
        private bool moveFullRowSelected;
        private bool pauseSelectionChanged;
        /// <summary>
        /// mouseMoved gates the resize work in OnMouseUp. mouseDown gates drag selection and the
        /// divider drag line in OnMouseMove. Both are cleared on release.
        /// </summary>
        private bool mouseMoved;
        private bool mouseDown;
        /// <summary>
        /// Used only under Mono: it records that the press landed on the cell that was already
        /// current, so that OnMouseUp begins an edit if the button is released over that same cell.
        /// </summary>
        private bool pressedCurrentCell;
        /// <summary>
        /// Set only while ProcessKeyEventArgs runs the base, so OnCellBeginEdit can cancel the
        /// edits begun by that key message and no others.
        /// </summary>
        private bool cancelKeyEdit;
        /// <summary>
        /// Set when Alt+Enter ended an edit under Mono. It makes the next Alt release, and a
        /// carriage-return character, be swallowed.
        /// </summary>
        private bool altEnter;
        /// <summary>
        /// The click count of the last press. OnPaint draws the dotted drag line only when this is
        /// 1, so a double-click on a divider shows no line.
        /// </summary>
        private int mouseClicks;

        /// <summary>
        /// OnCellMouseDown calls Show on these directly on a right press over a cell, a column
        /// header, a row header or the corner. Each menu must therefore be assigned before a right
        /// press can reach its area.
        /// </summary>
        private ContextMenuStrip cellMenuStrip;
        private ContextMenuStrip columnHeaderMenuStrip;
        private ContextMenuStrip rowHeaderMenuStrip;
        private ContextMenuStrip headerMenuStrip;

        /// <summary>
        /// All brushes and pens are disposed in Dispose(true). frozenGridPen marks, with a 2-pixel
        /// black line, the edge after the last frozen band. dividerMovePen is given a dotted style
        /// in the constructor and draws the divider drag line.
        /// </summary>
        private SolidBrush cellBrush = new SolidBrush(Color.White);
        private SolidBrush selectCellBrush = new SolidBrush(Color.LightGray);
        private SolidBrush headerCellBrush = new SolidBrush(Color.FromArgb(210, 210, 210));
        private SolidBrush selectHeaderCellBrush = new SolidBrush(Color.DarkGray);
        private SolidBrush fontBrush = new SolidBrush(Color.Black);
        private Pen gridPen = new Pen(Color.DarkGray);
        private Pen frozenGridPen = new Pen(Color.Black, 2);
        private Pen currentCellBorderPen = new Pen(Color.Gray, 2);
        private Pen dividerMovePen = new Pen(Color.Gray, 2);

        /// <summary>
        /// These hold the index of the last frozen column and the last frozen row, with -1 for
        /// none. For example, frozenRow 1 keeps rows 0 and 1 just under the column header, and
        /// scrolled rows follow them.
        /// </summary>
        private int frozenColumn = -1;
        private int frozenRow = -1;

        /// <summary>
        /// The column and row under the pointer at the last selection update. OnMouseMove subtracts
        /// them from the new position to get how many bands the drag moved since then.
        /// </summary>
        private int moveColumnIndex = -1;
        private int moveRowIndex = -1;

        /// <summary>
        /// The index of the column or row whose right or bottom divider was pressed. The value -1
        /// means the header's own divider, and -2 means no divider. They are reset to -2 on every
        /// press, on release and after an autosize.
        /// </summary>
        private int dividerColumnIndex = -2;
        private int dividerRowIndex = -2;

        /// <summary>
        /// mouseDownPoint follows the pointer during a divider drag, so that only the strip between
        /// the old and the new line position is repainted. pressPoint keeps the press location, so
        /// OnMouseUp can measure the total drag.
        /// </summary>
        private Point mouseDownPoint = new Point();
        private Point pressPoint = new Point();

        /// <summary>
        /// These hold the columns and rows that had at least one selected cell at the last
        /// OnSelectionChanged, and PaintCell shades those headers. Only the keys are read; the
        /// values are always 1.
        /// </summary>
        private Dictionary<int, int> columnIndices = new Dictionary<int, int>();
        private Dictionary<int, int> rowIndices = new Dictionary<int, int>();

        /// <summary>
        /// OnCellMouseDown sets a range to the pressed column or row on a header press, and resets
        /// all four to -1 on a cell press. The public properties below give other code read and
        /// write access to them.
        /// </summary>
        private int fullSelectColumnStart = -1;
        private int fullSelectColumnEnd = -1;
        private int fullSelectRowStart = -1;
        private int fullSelectRowEnd = -1;

        /// <summary>
        /// Under Mono, OnSelectionChanged uses this to repaint the whole control when any band is
        /// frozen.
        /// </summary>
        public bool Frozen => frozenColumn >= 0 || frozenRow >= 0;

        /// <summary>
        /// Setting either property only stores the value. Painting and hit-testing read it at their
        /// next call.
        /// </summary>
        public int FrozenColumn { get => frozenColumn; set => frozenColumn = value; }
        public int FrozenRow { get => frozenRow; set => frozenRow = value; }

        /// <summary>
        /// Mono's grid leaves these at 0 and scrolls by VerticalScrollingOffset and
        /// HorizontalScrollingOffset, showing rows and columns from the first one its scroll bars
        /// have passed. Under Mono they are worked out from those offsets, as the first band after
        /// the frozen ones, and setting them moves the scroll bars.
        /// </summary>
        public new int FirstDisplayedScrollingRowIndex
        {
            // Under Mono the offset is turned into a band index by FirstScrolledBand, which counts
            // band sizes from band 0 and then places the result after the frozen bands. On .NET
            // the base value is used as it is.
            get => mono ? FirstScrolledBand(VerticalScrollingOffset, RowCount, DisplayedRowCount(false), frozenRow, i => Rows[i].Height) : base.FirstDisplayedScrollingRowIndex;
            set
            {
                // This is the inverse of the getter's "+ frozen + 1". For example, with a value of
                // 4 and frozenRow 1, ScrollTo gets band 2 and scrolls by the heights of rows 0 and
                // 1.
                if (mono)
                    ScrollTo(VerticalScrollBar, value - frozenRow - 1, i => Rows[i].Height);
                else
                    base.FirstDisplayedScrollingRowIndex = value;
            }
        }

        public new int FirstDisplayedScrollingColumnIndex
        {
            // The same mapping as for rows, using column widths, the horizontal offset and
            // frozenColumn.
            get => mono ? FirstScrolledBand(HorizontalScrollingOffset, ColumnCount, DisplayedColumnCount(false), frozenColumn, i => Columns[i].Width) : base.FirstDisplayedScrollingColumnIndex;
            set
            {
                if (mono)
                    ScrollTo(HorizontalScrollBar, value - frozenColumn - 1, i => Columns[i].Width);
                else
                    base.FirstDisplayedScrollingColumnIndex = value;
            }
        }

        /// <summary>
        /// Only a real band divider (index &gt;= 0) counts. A press on a header's own divider (-1)
        /// still goes on to the selection code.
        /// </summary>
        private bool HitDivider => dividerColumnIndex >= 0 || dividerRowIndex >= 0;

        /// <summary>
        /// Setting false always raises OnSelectionChanged, even if it was already false or no
        /// selection changed in between. The bulk updates in this class therefore set it true
        /// before the change and false after it, so header shading is refreshed once.
        /// </summary>
        public bool PauseSelectionChanged
        {
            get => pauseSelectionChanged;
            set
            {
                pauseSelectionChanged = value;
                if (!pauseSelectionChanged)
                {
                    OnSelectionChanged(new EventArgs());
                }
            }
        }

        public int FullSelectColumnStart { get => fullSelectColumnStart; set => fullSelectColumnStart = value; }
        public int FullSelectColumnEnd { get => fullSelectColumnEnd; set => fullSelectColumnEnd = value; }
        public int FullSelectRowStart { get => fullSelectRowStart; set => fullSelectRowStart = value; }
        public int FullSelectRowEnd { get => fullSelectRowEnd; set => fullSelectRowEnd = value; }

        public ContextMenuStrip CellMenuStrip { get => cellMenuStrip; set => cellMenuStrip = value; }
        public ContextMenuStrip HeaderMenuStrip { get => headerMenuStrip; set => headerMenuStrip = value; }
        public ContextMenuStrip ColumnHeaderMenuStrip { get => columnHeaderMenuStrip; set => columnHeaderMenuStrip = value; }
        public ContextMenuStrip RowHeaderMenuStrip { get => rowHeaderMenuStrip; set => rowHeaderMenuStrip = value; }

        public DataGridViewSimple()
        {
            dividerMovePen.DashStyle = DashStyle.Dot;
        }

        /// <summary>
        /// The back buffer is released on every call, before the base, including when disposing is
        /// false. The brushes and pens are released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (backBuffer != null)
            {
                backBufferGraphics.Dispose();
                backBufferGraphics = null;
                backBuffer.Dispose();
                backBuffer = null;
            }
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (IDisposable tool in new IDisposable[] { cellBrush, selectCellBrush, headerCellBrush, selectHeaderCellBrush, fontBrush,
                    gridPen, frozenGridPen, currentCellBorderPen, dividerMovePen })
                {
                    tool.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the whole frame in the back buffer, in this order: header strips, cell
        /// background, the cells in the clip, grid lines, the divider drag line. Then it copies the
        /// frame to the screen. The base painting runs only under Mono, and only as described
        /// below.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The bitmap is kept between paints and replaced only when the control's size changes.
            // Format32bppRgb has no alpha, so every pixel is opaque.
            if (backBuffer == null || backBuffer.Width != Width || backBuffer.Height != Height)
            {
                if (backBuffer != null)
                {
                    backBuffer.Dispose();
                    backBufferGraphics.Dispose();
                }
                backBuffer = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                backBufferGraphics = Graphics.FromImage(backBuffer);
            }
            // Mono's grid shows and sizes its scroll bars only while it paints itself, so under Mono
            // it paints into the back buffer first, and the painting below covers it.
            if (mono)
            {
                base.OnPaint(new PaintEventArgs(backBufferGraphics, e.ClipRectangle));
            }

            // The clip is reset to the area being repainted, because any Mono base painting above
            // may have left its own transform or clip on the buffer's Graphics.
            backBufferGraphics.ResetTransform();
            backBufferGraphics.ResetClip();
            backBufferGraphics.SetClip(e.ClipRectangle);

            // Fills the column header strip across the full width, then the row header strip below
            // it, then the cell area. Bands are painted over these fills, so empty space past the
            // last band keeps these colours.
            backBufferGraphics.FillRectangle(headerCellBrush, 0, 0, Width, ColumnHeadersHeight);
            backBufferGraphics.FillRectangle(headerCellBrush, 0, ColumnHeadersHeight, RowHeadersWidth, Height - ColumnHeadersHeight);

            backBufferGraphics.FillRectangle(cellBrush, RowHeadersWidth, ColumnHeadersHeight, Width - RowHeadersWidth, Height - ColumnHeadersHeight);

            // The position helpers return -1 in the header strip and the column or row count past
            // the last band. Therefore the loops include the headers (index -1) when the clip
            // touches them, and the far ends are clamped to the last band.
            int lt_col = GetColumnIndexFromPosition(e.ClipRectangle.X);
            int lt_row = GetRowIndexFromPosition(e.ClipRectangle.Y);
            int br_col = Math.Min(ColumnCount - 1, GetColumnIndexFromPosition(e.ClipRectangle.X + e.ClipRectangle.Width));
            int br_row = Math.Min(RowCount - 1, GetRowIndexFromPosition(e.ClipRectangle.Y + e.ClipRectangle.Height));
            // Columns between the frozen ones and the first scrolled one are visited, but
            // GetCellBounds gives them an empty rectangle, so the width check below skips them.
            // Rows are skipped outright by the jump at the end of the row loop.
            for (int col = lt_col; col <= br_col; col++)
            {
                for (int row = lt_row; row <= br_row; row++)
                {
                    Rectangle cellBounds = GetCellBounds(col, row);
                    Rectangle clipBounds = cellBounds;
                    // The first scrolled column can be partly scrolled out on the left. Its bounds
                    // start left of its visible part, so the clip begins after the hidden width,
                    // and its fill and text do not cover the frozen columns or the row header.
                    if (FirstDisplayedScrollingColumnIndex == col)
                    {
                        clipBounds.X += FirstDisplayedScrollingColumnHiddenWidth;
                        clipBounds.Width -= FirstDisplayedScrollingColumnHiddenWidth;
                    }
                    backBufferGraphics.SetClip(clipBounds);
                    // Bounds are empty for bands hidden under the frozen area, and for zero-sized
                    // bands.
                    if (cellBounds.Width > 0 && cellBounds.Height > 0)
                    {
                        PaintCell(backBufferGraphics, col, row, cellBounds);
                    }
                    // After the header row (-1), or after the last frozen row, the loop skips
                    // ahead to FirstDisplayedScrollingRowIndex - 1. The increment then lands on
                    // the first scrolled row, so rows hidden under the frozen area are not
                    // painted. With no scrolled rows (-1) it does not go back, and the loop ends.
                    if (row == -1 && frozenRow < 0)
                    {
                        row = Math.Max(row, FirstDisplayedScrollingRowIndex - 1);
                    } else if (row == frozenRow)
                    {
                        row = Math.Max(row, FirstDisplayedScrollingRowIndex - 1);
                    }
                }
            }

            {
                backBufferGraphics.ResetTransform();
                backBufferGraphics.ResetClip();
                backBufferGraphics.SetClip(e.ClipRectangle);

                // Vertical lines are drawn at the row header's right edge, then at each frozen
                // column's right edge (thick for the last frozen one), then at each scrolled
                // column's right edge. Each loop stops once x passes the control's width.
                var x = RowHeadersWidth;
                backBufferGraphics.DrawLine(gridPen, x, 0, x, Height);
                if (frozenColumn >= 0)
                {
                    for (int i = 0; i <= frozenColumn; i++)
                    {
                        if (x > Width)
                            break;
                        x += Columns[i].Width;
                        if (frozenColumn >= 0 && frozenColumn == i)
                        {
                            backBufferGraphics.DrawLine(frozenGridPen, x, 1, x, Height - 2);
                        }
                        else
                        {
                            backBufferGraphics.DrawLine(gridPen, x, 1, x, Height - 2);
                        }
                    }
                }
                // The hidden width of the first scrolled column is subtracted here, as in
                // GetColumnIndexFromPosition, so the lines stay on the cell edges. For example,
                // with a 40-pixel row header, no frozen columns and an 80-pixel first column with
                // 30 pixels hidden, the first line is at 90.
                x -= FirstDisplayedScrollingColumnHiddenWidth;
                for (int i = FirstDisplayedScrollingColumnIndex; i >= 0 && i < ColumnCount; i++)
                {
                    if (x > Width)
                        break;
                    x += Columns[i].Width;
                    backBufferGraphics.DrawLine(gridPen, x, 1, x, Height - 2);
                }
                // Horizontal lines follow the same order as the vertical ones. No hidden part is
                // subtracted for rows, because every scrolled row starts at a whole-row position
                // in this layout.
                var y = ColumnHeadersHeight;
                backBufferGraphics.DrawLine(gridPen, 1, y, Width - 2, y);
                if (frozenRow >= 0)
                {
                    for (int i = 0; i <= frozenRow; i++)
                    {
                        if (y > Height)
                            break;
                        y += Rows[i].Height;
                        if (frozenRow >= 0 && frozenRow == i)
                        {
                            backBufferGraphics.DrawLine(frozenGridPen, 1, y, Width - 2, y);
                        }
                        else
                        {
                            backBufferGraphics.DrawLine(gridPen, 1, y, Width - 2, y);
                        }
                    }
                }
                for (int i = FirstDisplayedScrollingRowIndex; i >= 0 && i < RowCount; i++)
                {
                    if (y > Height)
                        break;
                    y += Rows[i].Height;
                    backBufferGraphics.DrawLine(gridPen, 1, y, Width - 2, y);
                }
                // The dotted line is drawn at the pointer's current position, for the whole buffer
                // height, only while a single-click divider press is held. OnMouseMove invalidates
                // the strip the line leaves and enters.
                if (dividerColumnIndex >= 0 && mouseClicks == 1)
                {
                    var pt = PointToClient(Control.MousePosition);
                    backBufferGraphics.DrawLine(dividerMovePen, pt.X, 1, pt.X, backBuffer.Height - 2);
                }
                if (dividerRowIndex >= 0 && mouseClicks == 1)
                {
                    var pt = PointToClient(Control.MousePosition);
                    backBufferGraphics.DrawLine(dividerMovePen, 1, pt.Y, backBuffer.Width - 2, pt.Y);
                }

                // 最終
                e.Graphics.ResetTransform();
                // The finished frame is copied to the screen inside the invalidated area only.
                // Because the buffer persists, pixels outside that area keep the previous frame.
                e.Graphics.ResetClip();
                e.Graphics.SetClip(e.ClipRectangle);

                e.Graphics.DrawImageUnscaled(backBuffer, 0, 0, backBuffer.Width, backBuffer.Height);
            }
        }

        /// <summary>
        /// The first band whose far edge lies past the scroll offset, as Mono's scroll bar handlers
        /// find it, at most count - displayed; the frozen bands come before it.
        /// </summary>
        private static int FirstScrolledBand(int offset, int count, int displayed, int frozen, Func<int, int> size)
        {
            int index = 0;
            for (int edge = 0; index < count - displayed && (edge += size(index)) <= offset; index++)
            {
            }
            // The frozen bands precede the scrolled ones, so with frozen 1 the index 2 from the
            // loop becomes band 4. With no frozen bands (-1), it stays 2.
            return index + frozen + 1;
        }

        /// <summary>
        /// Scrolls Mono's grid so that the band at index comes first; it takes its scroll bars'
        /// values on a resize.
        /// </summary>
        private void ScrollTo(ScrollBar scrollBar, int index, Func<int, int> size)
        {
            int offset = 0;
            for (int i = 0; i < index; i++)
            {
                offset += size(i);
            }
            if (scrollBar.Visible)
            {
                scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, offset));
                OnResize(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Index 0 gives "A" and 25 gives "Z". From 26 on, a leading letter is added from
        /// columnIndex / 26 - 1, so 26 gives "AA", 27 gives "AB", 52 gives "BA" and 701 gives "ZZ".
        /// </summary>
        public static string GetColumnHeaderText(int columnIndex)
        {
            string result = "";
            if (columnIndex >= 26)
                result += (char)('A' + columnIndex / 26 - 1);
            result += (char)('A' + columnIndex % 26);
            return result;
        }

        /// <summary>
        /// A selected data cell is filled grey, and the current cell also gets a border drawn 1
        /// pixel inside its bounds. A header is shaded when its index was in columnIndices or
        /// rowIndices at the last OnSelectionChanged. The corner is never shaded, because those
        /// sets hold only indices of real cells.
        /// </summary>
        private void PaintCell(Graphics g, int columnIndex, int rowIndex, Rectangle cellBounds)
        {
            if (columnIndex >= 0 && rowIndex >= 0)
            {
                var cell = this[columnIndex, rowIndex];
                if (cell.Selected)
                {
                    g.FillRectangle(selectCellBrush, cellBounds);
                    if (columnIndex == CurrentCell.ColumnIndex && rowIndex == CurrentCell.RowIndex)
                    {
                        g.DrawRectangle(currentCellBorderPen, cellBounds.X + 1, cellBounds.Y + 1, cellBounds.Width - 3, cellBounds.Height - 3);
                    }
                }
            }
            else if (rowIndex < 0 && columnIndices.ContainsKey(columnIndex) || columnIndex < 0 && rowIndices.ContainsKey(rowIndex))
            {
                g.FillRectangle(selectHeaderCellBrush, cellBounds);
            }

            // The corner has no text, row headers show 1-based numbers, and column headers show
            // letters. Data cells cast Value to string, so the grid must hold only strings or
            // null.
            string text;
            if (columnIndex < 0 && rowIndex < 0)
            {
                text = null;
            }
            else if (columnIndex < 0)
            {
                text = (rowIndex + 1).ToString();
            }
            else if (rowIndex < 0)
            {
                text = GetColumnHeaderText(columnIndex);
            }
            else
            {
                text = (string)this[columnIndex, rowIndex].Value;
            }
            if (text != null && text != "")
            {
                // Text starts 1 pixel right and 3 pixels down from the cell's corner in
                // DefaultCellStyle.Font, and is cut by the cell clip set in OnPaint. Null and
                // empty text draw nothing.
                g.DrawString(text, DefaultCellStyle.Font, fontBrush, cellBounds.X + 1, cellBounds.Y + 3);
            }
        }

        /// <summary>
        /// Both overrides are empty, because OnPaint fills every area itself in the back buffer.
        /// Leaving them empty keeps the base from painting a background of its own.
        /// </summary>
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Resets the gesture state, then checks for a divider press in the header strips.
        /// Otherwise it handles a Shift+click range, or a header or corner press that marks
        /// whole-band dragging. It then hands the press to the base, or, under Mono, emulates the
        /// base's cell handling and raises OnCellMouseDown itself.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseDown = true;
            mouseMoved = false;
            mouseClicks = e.Clicks;
            dividerColumnIndex = -2;
            dividerRowIndex = -2;
            mouseDownPoint = e.Location;
            pressPoint = e.Location;
            moveFullColumnSelected = false;
            moveFullRowSelected = false;
            int columnIndex = GetColumnIndexFromPosition(e.X);
            int rowIndex = GetRowIndexFromPosition(e.Y);
            // Column dividers are looked for only in the column header strip, or up to 7 pixels
            // past the row header, where the row header's own right divider lies. Row dividers are
            // looked for in the same way in the row header strip.
            if (e.Y <= ColumnHeadersHeight || e.X < RowHeadersWidth + 7)
            {
                dividerColumnIndex = GetColumnDividerIndex(e.X);
            }
            if (e.X <= RowHeadersWidth || e.Y < ColumnHeadersHeight + 7)
            {
                dividerRowIndex = GetRowDividerIndex(e.Y);
            }
            if (HitDivider)
            {
                // Both being found means the press is near the corner. The strip that was pressed
                // decides: in the column header strip the column divider is kept, and in the row
                // header strip the row divider is kept.
                if (dividerColumnIndex >= -1 && dividerRowIndex >= -1)
                {
                    if (e.Y <= ColumnHeadersHeight)
                    {
                        dividerRowIndex = -2;
                    }
                    else if (e.X <= RowHeadersWidth)
                    {
                        dividerColumnIndex = -2;
                    }
                }
                // Mono raises no divider double-click and autosizes by itself instead, so under Mono
                // the project's own autosize runs here in place of the base.
                if (mono && e.Clicks == 2)
                {
                    HandledMouseEventArgs args = new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                    if (dividerColumnIndex >= 0)
                    {
                        OnColumnDividerDoubleClick(new DataGridViewColumnDividerDoubleClickEventArgs(dividerColumnIndex, args));
                    }
                    else if (dividerRowIndex >= 0)
                    {
                        OnRowDividerDoubleClick(new DataGridViewRowDividerDoubleClickEventArgs(dividerRowIndex, args));
                    }
                    return;
                }
                // The base gets the divider press, so it starts its own resize tracking. OnMouseUp
                // later compares the sizes from before and after the base has handled the release.
                base.OnMouseDown(e);
                var cur = Cursors.Arrow;
                if (dividerColumnIndex >= 0)
                {
                    cur = Cursors.SizeWE;
                }
                else if (dividerRowIndex >= 0)
                {
                    cur = Cursors.SizeNS;
                }
                if (cur != Cursor.Current)
                {
                    Cursor.Current = cur;
                }
                return;
            }
            if ((ModifierKeys & Keys.Shift) != 0 && e.Button == MouseButtons.Left)
            {
                // A pending edit is committed first, as a plain click commits it, so that it is not
                // recorded after a later change of the grid.
                EndEdit();
                // A press past the last column or row extends to the last one, as a drag does.
                columnIndex = Math.Min(columnIndex, ColumnCount - 1);
                rowIndex = Math.Min(rowIndex, RowCount - 1);
                // The range runs from the current cell to the pressed one, in either direction.
                // For example, with the current cell at column 2, row 5 and a press at column 0,
                // row 3, columns 0 to 2 and rows 3 to 5 are selected.
                int col_start = Math.Min(CurrentCell.ColumnIndex, columnIndex);
                int col_end = Math.Max(CurrentCell.ColumnIndex, columnIndex);
                int row_start = Math.Min(CurrentCell.RowIndex, rowIndex);
                int row_end = Math.Max(CurrentCell.RowIndex, rowIndex);
                PauseSelectionChanged = true;
                ClearSelection();
                // A press on the corner selects everything. A press on a row or column header
                // selects whole rows or columns over the range. A press on a cell selects the cell
                // rectangle. The move flags let a following drag keep the same mode.
                if (columnIndex < 0 && rowIndex < 0)
                {
                    SelectAll();
                    moveFullColumnSelected = true;
                    moveFullRowSelected = true;
                }
                else if (columnIndex < 0)
                {
                    for (int row = row_start; row <= row_end; row++)
                    {
                        FullRowSelectChange(row, true);
                    }
                    moveFullRowSelected = true;
                }
                else if (rowIndex < 0)
                {
                    for (int col = col_start; col <= col_end; col++)
                    {
                        FullColumnSelectChange(col, true);
                    }
                    moveFullColumnSelected = true;
                }
                else
                {
                    for (int row = row_start; row <= row_end; row++)
                    {
                        for (int col = col_start; col <= col_end; col++)
                        {
                            this[col, row].Selected = true;
                        }
                    }
                }
                PauseSelectionChanged = false;
                // The pressed position becomes the starting point for the drag deltas in
                // OnMouseMove.
                moveColumnIndex = columnIndex;
                moveRowIndex = rowIndex;
                return;
            }
            else if (e.X < RowHeadersWidth && e.Y < ColumnHeadersHeight)
            {
                // 左上
                CurrentCell = this[0, 0];
                moveFullColumnSelected = true;
                moveFullRowSelected = true;
                moveColumnIndex = 0;
                moveRowIndex = 0;
            }
            else if (e.X < RowHeadersWidth)
            {
                // 行ヘッダ
                if (e.Button != MouseButtons.Right || !IsFullRowSelected(rowIndex))
                {
                    // A right press on a row that is already fully selected leaves the selection
                    // as it is, so the row menu acts on all selected rows. Any other press on a
                    // valid row makes its first cell current and starts whole-row dragging.
                    if (rowIndex >= 0 && rowIndex < RowCount)
                    {
                        CurrentCell = this[0, rowIndex];
                        moveFullRowSelected = true;
                        moveRowIndex = rowIndex;
                    }
                }
            }
            else if (e.Y < ColumnHeadersHeight)
            {
                // 列ヘッダ
                if (e.Button != MouseButtons.Right || !IsFullColumnSelected(columnIndex))
                {
                    // The same rule as for rows: a right press on a fully selected column keeps
                    // the selection, and any other press makes the column's first cell current and
                    // starts whole-column dragging.
                    if (columnIndex >= 0 && columnIndex < ColumnCount)
                    {
                        CurrentCell = this[columnIndex, 0];
                        moveFullColumnSelected = true;
                        moveColumnIndex = columnIndex;
                    }
                }
            }
            // Mono's grid knows no frozen bands, raises OnCellMouseDown for cell presses only, moves
            // the selection on a right press too and begins an edit on a press. Under Mono the
            // press goes to the cell or header painted under the pointer, as .NET hands it on.
            if (!mono || columnIndex >= ColumnCount || rowIndex >= RowCount)
            {
                base.OnMouseDown(e);
                return;
            }
            // Header presses still go to the base under Mono. A left press on the corner also
            // selects all and reports the change at once, since OnSelectionChanged refreshes the
            // header shading.
            if (columnIndex < 0 || rowIndex < 0)
            {
                base.OnMouseDown(e);
                if (columnIndex < 0 && rowIndex < 0 && e.Button == MouseButtons.Left)
                {
                    SelectAll();
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
            else
            {
                // A pending edit is committed first. A left press moves the current cell to the
                // pressed one and, unless Ctrl is held, makes it the only selected cell; with Ctrl
                // it is added to the selection. A right press changes nothing here, and
                // OnCellMouseDown selects an unselected cell.
                EndEdit();
                pressedCurrentCell = CurrentCell == this[columnIndex, rowIndex];
                if (e.Button == MouseButtons.Left)
                {
                    SetCurrentCellAddressCore(columnIndex, rowIndex, true, true, false);
                    if ((ModifierKeys & Keys.Control) == 0)
                    {
                        ClearSelection();
                    }
                    SetSelectedCellCore(columnIndex, rowIndex, true);
                }
            }
            // The event gets coordinates relative to the cell's top-left corner, as this class
            // lays it out. OnCellMouseDown adds them back to that corner to place menus at the
            // pointer.
            Point location = GetCellLocation(columnIndex, rowIndex);
            OnCellMouseDown(new DataGridViewCellMouseEventArgs(columnIndex, rowIndex, e.X - location.X, e.Y - location.Y, e));
        }

        /// <summary>
        /// Mono's grid begins editing on every key message a cell takes, before KeyDown runs the
        /// shortcut: with Ctrl or Alt held, on Space with a modifier, and on a key-up such as a
        /// menu item's letter; the editor then writes its old text back over the result. As on
        /// .NET, only a key press without Ctrl or Alt, and not Shift+Space, begins an edit; the
        /// other begins are cancelled in OnCellBeginEdit.
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // The key code is combined with the modifiers held now, so that the checks below can
            // look at both together.
            Keys key = (Keys)m.WParam.ToInt32() | ModifierKeys;
            // Under Mono, editing is refused for any message other than 0x100, for any key with
            // Ctrl or Alt, and for Space with any modifier. For example, Shift+Space gives
            // Space|Shift, which is not plain Space, so it is refused. On .NET the flag stays
            // false.
            cancelKeyEdit = mono && (m.Msg != 0x100 || (key & (Keys.Control | Keys.Alt)) != 0 || (key & Keys.KeyCode) == Keys.Space && key != Keys.Space);
            bool result = base.ProcessKeyEventArgs(ref m);
            // The flag is cleared at once, so edits begun later by a mouse click or by BeginEdit
            // are not cancelled.
            cancelKeyEdit = false;
            return result;
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Handlers of CellBeginEdit, reached through the base, see only the edits that are
            // kept.
            e.Cancel = cancelKeyEdit;
            if (!e.Cancel)
            {
                base.OnCellBeginEdit(e);
            }
        }

        /// <summary>
        /// Mono runs the grid's own key processing even after a KeyDown handler has handled the key;
        /// as on .NET, a handled key is not processed again. Mono's cancel of an edit with Escape
        /// raises no CellEndEdit and drops the focus, so both are done here, in that order.
        /// Mono reports no selection change when a handler selects cells one by one, so the header
        /// shading is brought up to date after a handled key.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.Handled)
            {
                if (mono)
                {
                    OnSelectionChanged(EventArgs.Empty);
                }
                // True reports the key as processed, so the grid's own handling of it is skipped.
                return true;
            }
            if (!mono || e.KeyCode != Keys.Escape || !IsCurrentCellInEditMode)
            {
                return base.ProcessDataGridViewKey(e);
            }
            // Under Mono the base cancels the edit. Then CellEndEdit is raised for the current
            // cell, and the focus is taken back to the grid.
            base.ProcessDataGridViewKey(e);
            OnCellEndEdit(new DataGridViewCellEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex));
            Focus();
            return true;
        }

        /// <summary>
        /// Mono's editing text box takes Ctrl+Enter as a new line, and Alt+Enter reaches no one; .NET
        /// ends the edit on both, so that CellValidating makes Alt+Enter's line break and
        /// Ctrl+Enter's fill. Under Mono the edit ends here. Mono also activates the menu bar on the
        /// character of Alt+Enter and on every release of Alt, which .NET does not do after
        /// Alt+Enter; both are taken here and in ProcessDialogChar.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            Keys key = (Keys)m.WParam.ToInt32();
            // A system key message (0x104) comes with Alt held.
            if (mono && IsCurrentCellInEditMode && key == Keys.Return && (m.Msg == 0x104 || m.Msg == 0x100 && (ModifierKeys & Keys.Control) != 0))
            {
                // The flag records that Alt was held when the edit ended, so that the Alt release
                // and the carriage-return character that follow are swallowed.
                altEnter = m.Msg == 0x104;
                EndEdit();
                return true;
            }
            // The first message of kind 0x105 for the Menu key after Alt+Enter is swallowed, and
            // the flag is cleared, so later Alt releases reach the base again.
            if (altEnter && m.Msg == 0x105 && key == Keys.Menu)
            {
                altEnter = false;
                return true;
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override bool ProcessDialogChar(char charCode)
        {
            // While altEnter is set, a carriage-return character is reported handled. Every other
            // character goes to the base.
            return altEnter && charCode == '\r' || base.ProcessDialogChar(charCode);
        }

        /// <summary>
        /// Mono's grid scrolls up to a new current cell as if no band were frozen, which leaves
        /// the cell under the frozen ones; under Mono it is made the first scrolled band here.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            // Only a cell lying in the bands hidden under the frozen ones is scrolled to. For
            // example, with frozenRow 1 and the first scrolled row at 6, a move to row 3 makes row
            // 3 the first scrolled row. The base runs afterwards, so its handlers see the scrolled
            // grid.
            if (mono && CurrentCell != null)
            {
                if (CurrentCell.RowIndex > frozenRow && CurrentCell.RowIndex < FirstDisplayedScrollingRowIndex)
                    FirstDisplayedScrollingRowIndex = CurrentCell.RowIndex;
                if (CurrentCell.ColumnIndex > frozenColumn && CurrentCell.ColumnIndex < FirstDisplayedScrollingColumnIndex)
                    FirstDisplayedScrollingColumnIndex = CurrentCell.ColumnIndex;
            }
            base.OnCurrentCellChanged(e);
        }

        /// <summary>
        /// A press on a cell in edit mode is left to the editor. Any other cell press clears the
        /// full-select ranges, and on a right press, selects the cell if it was not selected and
        /// shows the cell menu at the pointer. Header presses commit any edit, select the whole
        /// band unless a right press hits a fully selected band, record the range and show the
        /// header menus.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (this[e.ColumnIndex, e.RowIndex].IsInEditMode)
                {
                    return;
                }
                FullSelectColumnStart = -1;
                FullSelectColumnEnd = -1;
                FullSelectRowStart = -1;
                FullSelectRowEnd = -1;
                if (e.Button == MouseButtons.Right)
                {
                    // 右クリックで未選択セル選択
                    if (!this[e.ColumnIndex, e.RowIndex].Selected)
                    {
                        ClearSelection();
                        CurrentCell = this[e.ColumnIndex, e.RowIndex];
                        this[e.ColumnIndex, e.RowIndex].Selected = true;
                    }
                    CellMenuStrip.Show(this, GetCellLocation(e.ColumnIndex, e.RowIndex, e.Location));
                }
            }
            else
            {
                EndEdit();
                if (e.RowIndex < 0 && e.ColumnIndex >= 0)
                {
                    if (!HitDivider)
                    {
                        if (e.Button != MouseButtons.Right || !IsFullColumnSelected(e.ColumnIndex))
                        {
                            PauseSelectionChanged = true;
                            ClearSelection();
                            FullSelectColumnStart = -1;
                            FullSelectColumnEnd = -1;
                            FullSelectRowStart = -1;
                            FullSelectRowEnd = -1;
                            FullColumnSelectChange(e.ColumnIndex, true);
                            PauseSelectionChanged = false;
                        }
                        // The range is set only when it is still -1. That is the case after the
                        // reset just above, or after a right press that kept the selection with no
                        // recorded range. A kept range from an earlier press stays as it was.
                        if (FullSelectColumnStart == -1)
                        {
                            FullSelectColumnStart = e.ColumnIndex;
                            FullSelectColumnEnd = e.ColumnIndex;
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            ColumnHeaderMenuStrip.Show(this, GetCellLocation(e.ColumnIndex, e.RowIndex, e.Location));
                        }
                    }
                }
                else if (e.ColumnIndex < 0 && e.RowIndex >= 0)
                {
                    if (!HitDivider)
                    {
                        if (e.Button != MouseButtons.Right || !IsFullRowSelected(e.RowIndex))
                        {
                            PauseSelectionChanged = true;
                            ClearSelection();
                            FullSelectColumnStart = -1;
                            FullSelectColumnEnd = -1;
                            FullSelectRowStart = -1;
                            FullSelectRowEnd = -1;
                            FullRowSelectChange(e.RowIndex, true);
                            PauseSelectionChanged = false;
                        }
                        if (FullSelectRowStart == -1)
                        {
                            FullSelectRowStart = e.RowIndex;
                            FullSelectRowEnd = e.RowIndex;
                        }
                        if (e.Button == MouseButtons.Right)
                        {
                            RowHeaderMenuStrip.Show(this, GetCellLocation(e.ColumnIndex, e.RowIndex, e.Location));
                        }
                    }
                }
                else if (!HitDivider)
                {
                    // 左上
                    FullSelectColumnStart = -1;
                    FullSelectColumnEnd = -1;
                    FullSelectRowStart = -1;
                    FullSelectRowEnd = -1;
                    // A left press on the corner is handled in OnMouseDown. A right press selects
                    // all before the corner menu appears.
                    if (e.Button == MouseButtons.Right)
                    {
                        SelectAll();
                        HeaderMenuStrip.Show(this, GetCellLocation(e.ColumnIndex, e.RowIndex, e.Location));
                    }
                }
            }
            // Under Mono, header and corner presses do not go to the base here, because the base
            // there handles cell presses only. On .NET every press goes on.
            if (!mono || e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                base.OnCellMouseDown(e);
            }
        }

        /// <summary>
        /// With the left button held and no divider pressed, the selection is grown or shrunk from
        /// the current cell to the pointer's band. Drags over a header are clamped to band 0 unless
        /// whole-band mode allows it, and drags past the end are clamped to the last band. Nothing
        /// changes while all cells are selected.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouseMoved = true;
            if (mouseDown && e.Button == MouseButtons.Left && !HitDivider)
            {
                if (AreAllCellsSelected(true))
                {
                    return;
                }
                int columnIndex = GetColumnIndexFromPosition(e.X);
                int rowIndex = GetRowIndexFromPosition(e.Y);
                if (!moveFullRowSelected && columnIndex < 0)
                {
                    columnIndex = 0;
                }
                if (!moveFullColumnSelected && rowIndex < 0)
                {
                    rowIndex = 0;
                }
                if (columnIndex >= ColumnCount)
                {
                    columnIndex = ColumnCount - 1;
                }
                if (rowIndex >= RowCount)
                {
                    rowIndex = RowCount - 1;
                }
                int start_col = Math.Min(CurrentCell.ColumnIndex, columnIndex);
                int end_col = Math.Max(CurrentCell.ColumnIndex, columnIndex);
                int start_row = Math.Min(CurrentCell.RowIndex, rowIndex);
                int end_row = Math.Max(CurrentCell.RowIndex, rowIndex);
                int d_col = columnIndex - moveColumnIndex;
                int d_row = rowIndex - moveRowIndex;
                PauseSelectionChanged = true;
                if (moveFullRowSelected)
                {
                    // Only the bands crossed since the last move are changed. For example, with
                    // the anchor at row 2 and the pointer moving from row 6 up to row 4, d_row is
                    // -2, so rows 5 and 6 are deselected. Moving down from 4 to 6 instead selects
                    // rows 4 to 6 and deselects rows 0 and 1, in case they were selected on the
                    // anchor's other side.
                    if (d_row > 0)
                    {
                        if (end_row == rowIndex)
                        {
                            for (int row = end_row - d_row; row <= end_row; row++)
                            {
                                FullRowSelectChange(row, true);
                            }
                        }
                        for (int row = start_row - d_row; row < start_row; row++)
                        {
                            FullRowSelectChange(row, false);
                        }
                    }
                    else if (d_row < 0)
                    {
                        if (start_row == rowIndex)
                        {
                            for (int row = start_row; row < start_row - d_row; row++)
                            {
                                FullRowSelectChange(row, true);
                            }
                        }
                        for (int row = end_row + 1; row <= end_row - d_row; row++)
                        {
                            FullRowSelectChange(row, false);
                        }
                    }
                }
                else if (moveFullColumnSelected)
                {
                    if (d_col > 0)
                    {
                        if (end_col == columnIndex)
                        {
                            for (int col = end_col - d_col; col <= end_col; col++)
                            {
                                FullColumnSelectChange(col, true);
                            }
                        }
                        for (int col = start_col - d_col; col < start_col; col++)
                        {
                            FullColumnSelectChange(col, false);
                        }
                    }
                    else if (d_col < 0)
                    {
                        if (start_col == columnIndex)
                        {
                            for (int col = start_col; col < start_col - d_col; col++)
                            {
                                FullColumnSelectChange(col, true);
                            }
                        }
                        for (int col = end_col + 1; col <= end_col - d_col; col++)
                        {
                            FullColumnSelectChange(col, false);
                        }
                    }
                }
                else
                {
                    // Every selected cell is first marked for deselection. Each cell of the new
                    // rectangle then either cancels that mark, if it was already selected, or is
                    // marked for selection. Only the cells whose state changes are written, and
                    // any cell outside the rectangle, including Ctrl-clicked ones, ends up
                    // deselected.
                    Dictionary<Point, bool> selectMap = new Dictionary<Point, bool>();
                    foreach (DataGridViewCell cell in SelectedCells)
                    {
                        selectMap[new Point(cell.ColumnIndex, cell.RowIndex)] = false;
                    }
                    for (int row = start_row; row <= end_row; row++)
                    {
                        for (int col = start_col; col <= end_col; col++)
                        {
                            Point pt = new Point(col, row);
                            if (selectMap.ContainsKey(pt))
                            {
                                selectMap.Remove(pt);
                            }
                            else
                            {
                                selectMap[pt] = true;
                            }
                        }
                    }
                    foreach (var pair in selectMap)
                    {
                        this[pair.Key.X, pair.Key.Y].Selected = pair.Value;
                    }
                }

                // Resuming raises one OnSelectionChanged for the whole update. The pointer's bands
                // become the base for the next move's deltas.
                PauseSelectionChanged = false;
                moveColumnIndex = columnIndex;
                moveRowIndex = rowIndex;
            }
            {
                // 列幅調整カーソル
                var cur = Cursors.Arrow;
                // During a divider press the resize cursor is kept. Otherwise, hovering over a
                // divider in the header strips shows it. The hover test uses only the header
                // strips, without the 7-pixel margin that a press allows.
                if (dividerColumnIndex >= 0)
                {
                    cur = Cursors.SizeWE;
                }
                else if (dividerRowIndex >= 0)
                {
                    cur = Cursors.SizeNS;
                }
                else if (e.Y <= ColumnHeadersHeight)
                {
                    int index = GetColumnDividerIndex(e.X);
                    if (index >= 0)
                    {
                        cur = Cursors.SizeWE;
                    }
                }
                else if (e.X <= RowHeadersWidth)
                {
                    int index = GetRowDividerIndex(e.Y);
                    if (index >= 0)
                    {
                        cur = Cursors.SizeNS;
                    }
                }
                if (cur != Cursor.Current)
                {
                    Cursor.Current = cur;
                }
                // The strip between the last and the current pointer position is repainted,
                // widened by 2 pixels on each side for the 2-pixel pen. For example, a move from x
                // 100 to 110 invalidates x 98 with a width of 14.
                if (mouseDown && e.Button == MouseButtons.Left)
                {
                    if (dividerColumnIndex >= 0)
                    {
                        Rectangle rect = new Rectangle(Math.Min(mouseDownPoint.X, e.X) - 2, 0, Math.Abs(mouseDownPoint.X - e.X) + 4, backBuffer.Height);
                        Invalidate(rect);
                        mouseDownPoint = e.Location;
                    }
                    if (dividerRowIndex >= 0)
                    {
                        Rectangle rect = new Rectangle(0, Math.Min(mouseDownPoint.Y, e.Y) - 2, backBuffer.Width, Math.Abs(mouseDownPoint.Y - e.Y) + 4);
                        Invalidate(rect);
                        mouseDownPoint = e.Location;
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The base class runs first, which applies the dragged size to the divider's own
            // column or row before it is copied. Mono measures the drag only in its own
            // OnMouseMove, which is not called, so where the base left the size unchanged the drag
            // from the press point is applied here.
            int width = dividerColumnIndex >= 0 ? Columns[dividerColumnIndex].Width : 0;
            // The sizes are read before the base handles the release. Under Mono, a size that is
            // still equal afterwards is taken as unchanged by the base.
            int height = dividerRowIndex >= 0 ? Rows[dividerRowIndex].Height : 0;
            base.OnMouseUp(e);
            // Only a drag that moved resizes anything. A plain click on a divider leaves the sizes
            // as they are.
            if (mouseMoved)
            {
                if (dividerColumnIndex >= 0 && Columns[dividerColumnIndex].Width == width)
                {
                    // The drag from the press is added to the old size and kept at least at the
                    // minimum. For example, a width of 80 with a press at x 300 and a release at x
                    // 340 gives 120.
                    Columns[dividerColumnIndex].Width = Math.Max(Columns[dividerColumnIndex].MinimumWidth, width + e.X - pressPoint.X);
                }
                if (dividerRowIndex >= 0 && Rows[dividerRowIndex].Height == height)
                {
                    Rows[dividerRowIndex].Height = Math.Max(Rows[dividerRowIndex].MinimumHeight, height + e.Y - pressPoint.Y);
                }
                // The final size of the dragged band is copied to every other fully selected
                // column or row, so a drag on one of them resizes them all alike.
                if (dividerColumnIndex >= 0)
                {
                    List<int> idxs = GetSelectedColumnIndices(true);
                    foreach (int idx in idxs)
                    {
                        if (idx != dividerColumnIndex)
                        {
                            Columns[idx].Width = Columns[dividerColumnIndex].Width;
                        }
                    }
                }
                if (dividerRowIndex >= 0)
                {
                    List<int> idxs = GetSelectedRowIndices(true);
                    foreach (int idx in idxs)
                    {
                        if (idx != dividerRowIndex)
                        {
                            Rows[idx].Height = Rows[dividerRowIndex].Height;
                        }
                    }
                }
            }
            // Mono began no edit on the press (see OnMouseDown); as on .NET, a click on the current
            // cell, released on it, begins one.
            if (pressedCurrentCell && e.Button == MouseButtons.Left && CurrentCell.ColumnIndex == GetColumnIndexFromPosition(e.X) && CurrentCell.RowIndex == GetRowIndexFromPosition(e.Y))
            {
                BeginEdit(true);
            }
            // The gesture state is cleared, so the next move without a press does no selection or
            // drag-line work.
            mouseDown = false;
            mouseMoved = false;
            pressedCurrentCell = false;
            dividerColumnIndex = -2;
            dividerRowIndex = -2;
        }

        /// <summary>
        /// Each fully selected column, plus the one whose divider was double-clicked, is set to the
        /// widest line of text in it plus 4 pixels, measured with the control's Font. A column
        /// whose cells are all empty keeps its width. The base is not called, so this sizing takes
        /// its place.
        /// </summary>
        protected override void OnColumnDividerDoubleClick(DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            if (backBufferGraphics == null)
            {
                return;
            }
            if (e.ColumnIndex >= 0)
            {
                List<int> idxs = GetSelectedColumnIndices(true);
                if (!idxs.Contains(e.ColumnIndex))
                {
                    idxs.Add(e.ColumnIndex);
                }
                foreach (int idx in idxs)
                {
                    int max = 0;
                    for (int row = 0; row < RowCount; row++)
                    {
                        var cell = this[idx, row];
                        var str = (string)cell.Value;
                        if (str != null && str != "")
                        {
                            foreach (string s in str.Split('\n'))
                            {
                                max = Math.Max(max, (int)backBufferGraphics.MeasureString(s, Font).Width + 4);
                            }
                        }
                    }
                    if (max > 0)
                    {
                        Columns[idx].Width = max;
                    }
                }
            }
            dividerColumnIndex = -2;
        }

        /// <summary>
        /// Each fully selected row, plus the double-clicked one, is set to the tallest cell's total
        /// line height plus 8 pixels. For example, three lines measuring 15 pixels each give 53. A
        /// row whose cells are all empty keeps its height.
        /// </summary>
        protected override void OnRowDividerDoubleClick(DataGridViewRowDividerDoubleClickEventArgs e)
        {
            if (backBufferGraphics == null)
            {
                return;
            }
            if (e.RowIndex >= 0)
            {
                List<int> idxs = GetSelectedRowIndices(true);
                if (!idxs.Contains(e.RowIndex))
                {
                    idxs.Add(e.RowIndex);
                }
                foreach (int idx in idxs)
                {
                    int max = 0;
                    for (int col = 0; col < ColumnCount; col++)
                    {
                        var cell = this[col, idx];
                        var str = (string)cell.Value;
                        if (str != null && str != "")
                        {
                            int t = 0;
                            foreach (string s in str.Split('\n'))
                            {
                                t += (int)backBufferGraphics.MeasureString(s, Font).Height;
                            }
                            max = Math.Max(max, t + 8);
                        }
                    }
                    if (max > 0)
                    {
                        Rows[idx].Height = max;
                    }
                }
            }
            dividerRowIndex = -2;
        }

        /// <summary>
        /// Gathers the distinct columns of the selected cells, unsorted. With fullSelectedOnly,
        /// only columns whose every cell is selected are kept, which scans each column's rows once.
        /// </summary>
        public List<int> GetSelectedColumnIndices(bool fullSelectedOnly)
        {
            Dictionary<int, bool> indexMap = new Dictionary<int, bool>();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                indexMap[cell.ColumnIndex] = true;
            }
            List<int> result = new List<int>();
            foreach (int index in indexMap.Keys)
            {
                if (!fullSelectedOnly || IsFullColumnSelected(index))
                    result.Add(index);
            }
            return result;
        }

        /// <summary>
        /// The row version of GetSelectedColumnIndices: distinct rows of selected cells, unsorted,
        /// optionally only the fully selected ones.
        /// </summary>
        public List<int> GetSelectedRowIndices(bool fullSelectedOnly)
        {
            Dictionary<int, bool> indexMap = new Dictionary<int, bool>();
            foreach (DataGridViewCell cell in SelectedCells)
            {
                indexMap[cell.RowIndex] = true;
            }
            List<int> result = new List<int>();
            foreach (int index in indexMap.Keys)
            {
                if (!fullSelectedOnly || IsFullRowSelected(index))
                    result.Add(index);
            }
            return result;
        }

        /// <summary>
        /// Walks the header, then the frozen columns, then the scrolled columns less the hidden
        /// width, and returns the first column whose right edge is past pos. It returns -1 inside
        /// the row header and ColumnCount past the last column. For example, with a 40-pixel header
        /// and 80-pixel columns, pos 130 gives column 1.
        /// </summary>
        private int GetColumnIndexFromPosition(int pos)
        {
            int x = RowHeadersWidth;
            if (x > pos)
            {
                return -1;
            }
            if (frozenColumn >= 0)
            {
                for (int i = 0; i <= frozenColumn; i++)
                {
                    x += Columns[i].Width;
                    if (x > pos)
                    {
                        return i;
                    }
                }
            }
            x -= FirstDisplayedScrollingColumnHiddenWidth;
            for (int i = FirstDisplayedScrollingColumnIndex; i >= 0 && i < ColumnCount; i++)
            {
                x += Columns[i].Width;
                if (x > pos)
                {
                    return i;
                }
            }
            return ColumnCount;
        }

        /// <summary>
        /// The row version of GetColumnIndexFromPosition, with -1 inside the column header and
        /// RowCount past the last row. No hidden part is subtracted for rows.
        /// </summary>
        private int GetRowIndexFromPosition(int pos)
        {
            int y = ColumnHeadersHeight;
            if (y > pos)
            {
                return -1;
            }
            if (frozenRow >= 0)
            {
                for (int i = 0; i <= frozenRow; i++)
                {
                    y += Rows[i].Height;
                    if (y > pos)
                    {
                        return i;
                    }
                }
            }
            for (int i = FirstDisplayedScrollingRowIndex; i >= 0 && i < RowCount; i++)
            {
                y += Rows[i].Height;
                if (y > pos)
                {
                    return i;
                }
            }
            return RowCount;
        }

        /// <summary>
        /// Returns the cell's top-left corner in client coordinates, plus 1 pixel in each
        /// direction. A header index (-1) gives 0 on that axis before the 1 is added. A band hidden
        /// under the frozen ones returns (0, 0) for both axes together.
        /// </summary>
        public Point GetCellLocation(int columnIndex, int rowIndex)
        {
            int x = columnIndex >= 0 ? RowHeadersWidth : 0;
            if (columnIndex >= 0)
            {
                if (frozenColumn >= 0)
                {
                    for (int i = 0; i <= Math.Min(frozenColumn, columnIndex - 1); i++)
                    {
                        x += Columns[i].Width;
                    }
                }
                if (frozenColumn < columnIndex)
                {
                    if (FirstDisplayedScrollingColumnIndex > columnIndex)
                    {
                        return new Point(0, 0);
                    }
                    x -= FirstDisplayedScrollingColumnHiddenWidth;
                    for (int i = FirstDisplayedScrollingColumnIndex; i < columnIndex; i++)
                    {
                        x += Columns[i].Width;
                    }
                }
            }
            int y = rowIndex >= 0 ? ColumnHeadersHeight : 0;
            if (rowIndex >= 0)
            {
                if (frozenRow >= 0)
                {
                    for (int i = 0; i <= Math.Min(frozenRow, rowIndex - 1); i++)
                    {
                        y += Rows[i].Height;
                    }
                }
                if (frozenRow < rowIndex)
                {
                    if (FirstDisplayedScrollingRowIndex > rowIndex)
                    {
                        return new Point(0, 0);
                    }
                    for (int i = FirstDisplayedScrollingRowIndex; i < rowIndex; i++)
                    {
                        y += Rows[i].Height;
                    }
                }
            }
            return new Point(x + 1, y + 1);
        }

        public Point GetCellLocation(int columnIndex, int rowIndex, Point offset)
        {
            Point pt = GetCellLocation(columnIndex, rowIndex);
            pt.X += offset.X;
            pt.Y += offset.Y;
            return pt;
        }

        /// <summary>
        /// The width comes from the column, or from the row header for -1, and the height comes
        /// from the row, or from the column header for -1. A band hidden under the frozen ones
        /// gives an empty rectangle, which OnPaint skips.
        /// </summary>
        private Rectangle GetCellBounds(int columnIndex, int rowIndex)
        {
            Point loc = GetCellLocation(columnIndex, rowIndex);
            int w = columnIndex >= 0 ? Columns[columnIndex].Width : RowHeadersWidth;
            if (columnIndex >= 0 && frozenColumn < columnIndex && FirstDisplayedScrollingColumnIndex > columnIndex)
            {
                return new Rectangle(0, 0, 0, 0);
            }
            int h = rowIndex >= 0 ? Rows[rowIndex].Height : ColumnHeadersHeight;
            if (rowIndex >= 0 && frozenRow < rowIndex && FirstDisplayedScrollingRowIndex > rowIndex)
            {
                return new Rectangle(0, 0, 0, 0);
            }
            return new Rectangle(loc.X, loc.Y, w, h);
        }

        /// <summary>
        /// Returns the column whose right edge lies from 4 pixels before pos to 6 pixels after it,
        /// -1 for the row header's right edge, and -2 elsewhere. For example, with a 40-pixel
        /// header and an 80-pixel column 0, pos 116 to 126 gives 0, and pos 36 to 46 gives -1.
        /// </summary>
        private int GetColumnDividerIndex(int pos)
        {
            var x = RowHeadersWidth;
            if (x > pos)
            {
                if (x - 5 >= pos)
                {
                    return -2; // before row header
                }
                return -1; // row header
            }
            if (x + 7 > pos)
            {
                return -1; // row header right divider
            }
            if (frozenColumn >= 0)
            {
                for (int i = 0; i <= frozenColumn; i++)
                {
                    x += Columns[i].Width;
                    if (x > pos)
                    {
                        if (x - 5 >= pos)
                        {
                            return -2; // before column header
                        }
                        return i;
                    }
                    if (x + 7 > pos)
                    {
                        return i; // column header right divider
                    }
                }
            }
            x -= FirstDisplayedScrollingColumnHiddenWidth;
            for (int i = FirstDisplayedScrollingColumnIndex; i >= 0 && i < ColumnCount; i++)
            {
                x += Columns[i].Width;
                if (x > pos)
                {
                    if (x - 5 >= pos)
                    {
                        return -2; // before column header
                    }
                    return i;
                }
                if (x + 7 > pos)
                {
                    return i; // column header right divider
                }
            }
            return -2;
        }

        /// <summary>
        /// The row version of GetColumnDividerIndex, with a narrower band: from 3 pixels before a
        /// bottom edge to 5 pixels after it. The value -1 is used for the column header's bottom
        /// edge.
        /// </summary>
        private int GetRowDividerIndex(int pos)
        {
            int y = ColumnHeadersHeight;
            if (y > pos)
            {
                if (y - 4 >= pos)
                {
                    return -2; // before column header
                }
                return -1; // column header
            }
            if (y + 6 > pos)
            {
                return -1; // column header bottom divider
            }
            if (frozenRow >= 0)
            {
                for (int i = 0; i <= frozenRow; i++)
                {
                    y += Rows[i].Height;
                    if (y > pos)
                    {
                        if (y - 4 >= pos)
                        {
                            return -2; // before row header
                        }
                        return i;
                    }
                    if (y + 6 > pos)
                    {
                        return i; // row header bottom divider
                    }
                }
            }
            for (int i = FirstDisplayedScrollingRowIndex; i >= 0 && i < RowCount; i++)
            {
                y += Rows[i].Height;
                if (y > pos)
                {
                    if (y - 4 >= pos)
                    {
                        return -2; // before row header
                    }
                    return i;
                }
                if (y + 6 > pos)
                {
                    return i; // row header bottom divider
                }
            }
            return -2;
        }

        /// <summary>
        /// An index out of range gives false. A valid column in a grid with no rows gives true,
        /// because there is no cell to check.
        /// </summary>
        public bool IsFullColumnSelected(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= ColumnCount)
            {
                return false;
            }
            for (int row = 0; row < RowCount; row++)
            {
                if (!this[columnIndex, row].Selected)
                    return false;
            }
            return true;
        }

        public bool IsFullRowSelected(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= RowCount)
            {
                return false;
            }
            for (int col = 0; col < ColumnCount; col++)
            {
                if (!this[col, rowIndex].Selected)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Out-of-range indices are ignored. Both the column's own Selected flag and each of its
        /// cells are set. Callers wrap these calls in PauseSelectionChanged, so the header shading
        /// is refreshed once after all of them.
        /// </summary>
        public void FullColumnSelectChange(int columnIndex, bool select)
        {
            if (columnIndex < 0 || columnIndex >= ColumnCount)
            {
                return;
            }
            Columns[columnIndex].Selected = select;
            for (int row = 0; row < RowCount; row++)
            {
                this[columnIndex, row].Selected = select;
            }
        }

        /// <summary>
        /// The row version of FullColumnSelectChange: out-of-range indices are ignored, and the
        /// row's flag and each of its cells are set.
        /// </summary>
        public void FullRowSelectChange(int rowIndex, bool select)
        {
            if (rowIndex < 0 || rowIndex >= RowCount)
            {
                return;
            }
            Rows[rowIndex].Selected = select;
            for (int col = 0; col < ColumnCount; col++)
            {
                this[col, rowIndex].Selected = select;
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!pauseSelectionChanged)
            {
                // colIndices and rowIndices are the old sets with the new indices added, so the
                // invalidation below covers headers losing shading as well as headers gaining it.
                // The new sets then replace the fields for PaintCell. While paused, nothing
                // happens.
                var newColumnIndices = new Dictionary<int, int>();
                var newRowIndices = new Dictionary<int, int>();
                var colIndices = columnIndices;
                var rowIndices = this.rowIndices;
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    newColumnIndices[cell.ColumnIndex] = 1;
                    newRowIndices[cell.RowIndex] = 1;
                    colIndices[cell.ColumnIndex] = 1;
                    rowIndices[cell.RowIndex] = 1;
                }
                columnIndices = newColumnIndices;
                this.rowIndices = newRowIndices;
                foreach (var col in colIndices.Keys)
                {
                    // Indices of bands removed since the last update are skipped.
                    if (col < ColumnCount)
                        InvalidateCell(col, -1);
                }
                foreach (var row in rowIndices.Keys)
                {
                    if (row < RowCount)
                        InvalidateCell(-1, row);
                }
                // Mono invalidates cells and headers where its own layout, which knows no frozen
                // bands, puts them.
                if (mono && Frozen)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Every new column is a text box column that cannot be sorted by its header, 80 pixels
        /// wide.
        /// </summary>
        private static DataGridViewColumn[] CreateColumns(int size)
        {
            DataGridViewColumn[] cols = new DataGridViewColumn[size];
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i] = new DataGridViewTextBoxColumn();
                cols[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                cols[i].Width = 80;
            }
            return cols;
        }

        /// <summary>
        /// Inserting at index + i keeps the new columns in order, at index to index + size - 1.
        /// </summary>
        public void InsertColumns(int index, int size)
        {
            DataGridViewColumn[] cols = CreateColumns(size);
            for (int i = 0; i < size; i++)
            {
                Columns.Insert(index + i, cols[i]);
            }
        }

        public void InsertRows(int index, int size)
        {
            Rows.Insert(index, size);
        }

        public void AddColumns(int size)
        {
            Columns.AddRange(CreateColumns(size));
        }

        public void AddRows(int size)
        {
            Rows.Add(size);
        }

        /// <summary>
        /// Each removal shifts the later columns down, so removing at the same index size times
        /// removes the columns from index on. For example, index 2 and size 3 remove the original
        /// columns 2, 3 and 4.
        /// </summary>
        public void RemoveColumns(int index, int size)
        {
            for (int i = 0; i < size; i++)
            {
                Columns.RemoveAt(index);
            }
        }

        /// <summary>
        /// Rows are removed the same way as columns: size rows starting at index.
        /// </summary>
        public void RemoveRows(int index, int size)
        {
            for (int i = 0; i < size; i++)
            {
                Rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// Mono's sort leaves CurrentCell null while the old cell stays selected, and the painting
        /// reads CurrentCell, so the current cell is put back at its place.
        /// </summary>
        public new void Sort(IComparer comparer)
        {
            // The address is kept, not the cell, so after the sort the current cell is the one now
            // at that column and row.
            Point current = CurrentCellAddress;
            base.Sort(comparer);
            if (CurrentCell == null && current.X >= 0)
            {
                CurrentCell = this[current.X, current.Y];
            }
        }
    }
}

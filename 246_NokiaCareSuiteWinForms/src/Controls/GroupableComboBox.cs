/*
 * Marks chosen items so that a thin separator band is drawn below them, and widens the drop-down
 * so its widest item fits. The separator marks live in one list of item objects that the Add,
 * Remove and Has methods change or read. OnMeasureItem and OnDrawItem read that list, so marked
 * rows are taller and their bottom strip is painted as a separator. WndProc clears an item's mark
 * when the list deletes that item. OnDropDown recomputes the width every time the list opens,
 * starting from the width the control had when it was constructed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nokia.CareSuite.Framework.Diagnostics;

namespace Nokia.CareSuite.WinForms.Controls
{
	public class GroupableComboBox : ComboBox
	{
		#region Constants

		/// <summary>
		/// Pixels kept at the bottom of a separator row: OnMeasureItem adds them to the row height,
		/// and OnDrawItem takes them back off the text area to draw the band there.
		/// </summary>
		private const int c_SeparatorHeight = 3;
		/// <summary>
		/// WndProc watches for this message to drop the separator mark of the item being deleted.
		/// </summary>
		private static int WM_DELETEITEM = 0x2D;
		private static int WM_USER       = 0x0400;
		private static int WM_REFLECT    = (WM_USER + 7168);
		#endregion

		#region Native Methods

		/// <summary>
		/// retrieves specified combo box information
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="pcbi"></param>
		/// <returns></returns>
        [DllImport("user32.dll", PreserveSig = true)]
        private static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);
		#endregion

		#region Structures
        /// <summary>
        /// Declared as a class rather than a struct, so GetLParam returns a reference that the
        /// as-cast and null check in WndProc can use; the field order follows the native sequential
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class DELETEITEMSTRUCT
        {
            public uint CtlType;        // Type of owner-drawn combobox (Should be ODT_COMBOBOX)
            public uint CtlID;          // Control ID
            public uint itemID;         // List item index
            public IntPtr hwndItem;     // Control's HWND
            public IntPtr itemData;     // Item's 32-bit longword value
        }
        
		/// <summary>
		/// holds combo box information
		/// </summary>
        private struct COMBOBOXINFO {  // sizeof(cbi) == 52
            public int cbSize;                                               // DWORD
            public RECT rcItem;                                              // RECT
            public RECT rcButton;                                            // RECT
            public int buttonState;                                          // DWORD
            public IntPtr hwndCombo;                                            // HWND
            public IntPtr hwndEdit;                                             // HWND
            public IntPtr hwndList;                                             // HWND
        } // COMBOBOXINFO, *PCOMBOBOXINFO;

		/// <summary>
		/// used for GetComboBoxInformation
		/// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        } // RECT
		#endregion

		#region Member Variables
		/// <summary>
		/// Holds item objects, not indexes, and each item appears at most once. Lookups use the
		/// item's Equals, so two equal items share one mark. A mark stays with its item when other
		/// items are inserted or removed before it.
		/// </summary>
		private List<object> m_Separators = new List<object>();
		/// <summary>
		/// Captured once, at construction. GetWidthOfWidestItem starts from this value, so the
		/// drop-down never gets narrower than it, even after DropDownWidth has been overwritten.
		/// </summary>
		private int m_OriginalDropDownWidth;
		#endregion

		#region Contructors

		public GroupableComboBox() 
		{
			// Variable-height owner drawing makes the list ask for each item's height, which lets
			// marked items be taller than the others.
			base.DrawMode = DrawMode.OwnerDrawVariable;
			this.m_OriginalDropDownWidth = this.DropDownWidth;
		}
		#endregion

		#region Properties
		/// <summary>
		/// keeps the drawing mode the owner-drawn one so that we can create separators
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(typeof(DrawMode), "OwnerDrawVariable")]
		public new DrawMode DrawMode
		{
			get { return base.DrawMode; }
			set 
			{
				// Only the mode the separators need is accepted. The constructor already set that
				// mode, so the setter stores nothing; any other value throws.
				if(value != DrawMode.OwnerDrawVariable)
				{
					throw new NotSupportedException();
				}
			}
		}
		#endregion

		#region Methods

		public void AddSeparator(int index)
		{
			// Unlike the object overload, an index outside Items throws here instead of being
			// ignored.
			if(index < 0 || index >= this.Items.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}

			object item = this.Items[index];

			// Marking an item twice does nothing.
			if(this.m_Separators.Contains(item))
			{
				return;
			}

			this.m_Separators.Add(item);
		}

		public void AddSeparator(object item)
		{
			// Objects that are not in Items are ignored without an error.
			if(this.Items.Contains(item))
			{
				if(!m_Separators.Contains(item))
				{
					m_Separators.Add(item);
				}
			}
		}

		public void RemoveSeparator(int index)
		{
			// An out-of-range index is ignored rather than thrown, so WndProc never fails on
			// whatever item index it is given.
			if(index < 0 || index >= this.Items.Count)
			{
				// nothing to do
				return;
			}

			object item = this.Items[index];
			this.m_Separators.Remove(item);
		}

		public void RemoveSeparator(object item)
		{
			if(this.m_Separators.Contains(item))
			{
				this.m_Separators.Remove(item);
			}
		}

		public bool HasSeparator(int index)
		{
			// Reports false for an out-of-range index instead of throwing.
			if(index < 0 || index >= this.Items.Count)
			{
				return false;
			}

			object item = this.Items[index];
			return this.m_Separators.Contains(item);
		}
		#endregion

		#region Event Overrides
		/// <summary>
		/// we catch WM_DELETEITEM so that we can remove items from the group collection
		/// and prevent a memory leak.
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_REFLECT + WM_DELETEITEM)
			{
				// Reads the deleted item's index from the structure pointed to by LParam.
				DELETEITEMSTRUCT dis = m.GetLParam(typeof(DELETEITEMSTRUCT)) as DELETEITEMSTRUCT;
                
				if(dis != null)
				{
					this.RemoveSeparator((int)dis.itemID);
				}
			}

			// The message is always passed on, so normal deletion processing still runs.
			base.WndProc(ref m);
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// just in case we go out of bounds
			if(e.Index < 0 || e.Index >= this.Items.Count)
			{
				return;
			}

			object item      = this.Items[e.Index];
			
			Size size = TextRenderer.MeasureText(e.Graphics, item.ToString(), this.Font);

			// add my padding...
			e.ItemHeight = (size.Height + 2);
		
			// if separator add extra for my group height
			if(this.m_Separators.Contains(item) && e.Index < this.Items.Count - 1)
			{
				// Mirrors OnDrawItem, which never draws a separator on the last item. For example,
				// text 13 px high gives 13 + 2 = 15, and a marked item that is not last gets 18.
				e.ItemHeight += c_SeparatorHeight;
			}

			// The width is the plain text width; the drop-down width itself is set separately in
			// OnDropDown.
			e.ItemWidth = size.Width;
			
			base.OnMeasureItem (e);
		}

		/// <summary>
		/// draw the item if it is a separator, then add a little fancy rectangle to separate groups
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// just in case we go out of bounds
			if(e.Index < 0 || e.Index >= this.Items.Count)
			{
				return;
			}

			object   item       = this.Items[e.Index];
			bool     hasSep     = this.m_Separators.Contains(item);
			bool     drawSep    = hasSep;

			// When editable the edit box gets an empty item to draw,
			// and we don't want to draw the separator there.
			if((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
			{
				// The edit portion never gets a band, even if the shown item is marked.
				drawSep = false;
			}

			// Don't draw a separator after the last item
			if(e.Index >= (this.Items.Count - 1))
			{
				drawSep = false;
			}

			Color backColor = e.BackColor;

			if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				// A selected row uses a fixed background color instead of e.BackColor. The same
				// color is passed to the text drawing so the text background matches.
				backColor = Color.FromArgb(0x7A, 0xBE, 0xDF);
			}

			using(Brush brush = new SolidBrush(backColor))
			{
				// The whole row, including the separator strip, is filled first, so nothing from
				// the previous paint shows through.
				e.Graphics.FillRectangle(brush, e.Bounds);
			}

			Rectangle textRect = e.Bounds;
			// The text is centered in the row minus the band, which is the same space
			// OnMeasureItem sized it for.
			if(drawSep)	{ textRect.Height -= c_SeparatorHeight; }

			// item text
			DrawItemText(e.Graphics, item.ToString(), this.Font, textRect, e.ForeColor, backColor);

			if(drawSep)
			{
				// The bottom strip of the row. For example, bounds with Top 40 and Height 18 give
				// a band from y 55 to y 57.
				Rectangle sepRect = new Rectangle(e.Bounds.Left, 
												  e.Bounds.Top + e.Bounds.Height - c_SeparatorHeight, 
												  e.Bounds.Width, 
												  c_SeparatorHeight);

				// Uses the control's own colors, not the selection color, so the band keeps the
				// normal background on a selected row.
				DrawSeparator(e.Graphics, sepRect, this.ForeColor, this.BackColor);
			}

			base.OnDrawItem (e);
		}

		/// <summary>
		/// widens the drop down so that the widest item fits
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDropDown(EventArgs e)
		{
            try
            {
                base.OnDropDown(e);
                // Runs after base.OnDropDown, so DropDown subscribers still see the previous
                // width. Recomputing on every open picks up items added since the last time.
                this.DropDownWidth = GetWidthOfWidestItem();
            }
            catch (Exception ex)
            {
                // Any exception from measuring is logged, and the list then opens with its current
                // width.
                CareSuiteTracer<GroupableComboBox>.WriteError(ex, "An error occurred while handling the OnDropDown event. ");
            }
		}

        #region Helpers

        private int GetVerticalScrollBarWidth()
        {
            int res = 0;
            // The scrollbar width is added only when the list holds more items than
            // MaxDropDownItems, because only then does a scrollbar appear.
            if (this.Items.Count > this.MaxDropDownItems)
                res = SystemInformation.VerticalScrollBarWidth;
            return res;
        }

        private int GetWidthOfWidestItem() 
        {
            int res = this.m_OriginalDropDownWidth;

            using (Graphics graph = CreateGraphics())
            {
                int itemWidth;
                // Every item is cast to the loop's item type and measured by its Name, not by the
                // ToString text used when drawing. An item of another type throws, and the catch
                // in OnDropDown handles it. For example, an original width of 120, a widest Name
                // of 150 and a 17 px scrollbar give 167.
                foreach (CareSuiteComboBoxItem item in this.Items)
                {
                    itemWidth = (int)graph.MeasureString(item.Name, this.Font).Width + GetVerticalScrollBarWidth();
                    if (res < itemWidth)
                        res = itemWidth;
                }
            }

            return res;
        }
		#endregion
		#endregion
		
		#region Helper Methods

		/// <summary>
		/// draws the text for a combobox item
		/// </summary>
		/// <param name="g"></param>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="bounds"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		protected void DrawItemText(Graphics g, string text, Font font, Rectangle bounds, Color foreColor, Color backColor)
		{
			// create flags
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
			// For right-to-left controls the text is right-aligned; otherwise it uses
			// TextRenderer's default left alignment.
			if(this.RightToLeft == RightToLeft.Yes)
			{
				flags |= TextFormatFlags.Right;
			}

            TextRenderer.DrawText(g, text, font, bounds, foreColor, backColor, flags);
		}

		/// <summary>
		/// used to draw the separator for a group
		///		separator is a lined rectangle
		/// </summary>
		/// <param name="g"></param>
		/// <param name="bounds"></param>
		/// <param name="lineColor"></param>
		/// <param name="backColor"></param>
		protected void DrawSeparator(Graphics g, Rectangle bounds, Color lineColor, Color backColor)
		{
			// fill the background
			using(Brush brush = new SolidBrush(backColor))
			{
				// Background first, then the line, so the line stays visible on top of the fill.
				g.FillRectangle(brush, bounds);
			}

			// draw the top line
			using(Pen pen = new Pen(lineColor))
			{
				// A one-pixel line inset 2 px from each end and placed one pixel below the band's
				// top; with a 3 px band, the other rows stay background.
				g.DrawLine(pen, 
						   bounds.Left + 2, 
						   bounds.Top + 1, 
						   bounds.Right - 2, 
						   bounds.Top + 1);
			}
		}

		private static int HiWord(int n)
		{
			return (n >> 0x10) & 0xffff;
		}
		#endregion
    }
}

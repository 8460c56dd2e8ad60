using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Inherits <see cref="GradientHeaderedDataGridView"/> and adds drag and drop notification support.
    /// Has notification events to indicate the drop of the dragged dropped row.
    /// </summary>
    public sealed class DragDropIndicatingDataGridView : GradientHeaderedDataGridView
    {
        /// <summary>
        /// Occurs when a grid row is successfully dragged and dropped in this grid.
        /// </summary>
        public event EventHandler<DragDropIndicateEventArgs> DragDropIndicate;

        #region fields

        private int m_MouseDownRowIndex = -1;

        private int m_DragOverRowIndex = -1;

        private Rectangle m_AreaInWhichDragDropNotYetAllowed;

        #endregion


        #region constructors

        /// <summary>
        /// Default constructor. Calls GradientHeaderedDataGridView() constructor.
        /// </summary>
        public DragDropIndicatingDataGridView() : base() { }

        #endregion


        #region overridden methods

        /// <summary>
        /// Defines what will happen on every cell-level mouse down event on the grid.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!AllowDrop)
            {
                m_MouseDownRowIndex = -1;
                return;
            }

            HitTestInfo hts = HitTest(e.X, e.Y);
            if (hts == null)
            {
                m_MouseDownRowIndex = -1;
                return;
            }

            m_MouseDownRowIndex = hts.RowIndex;

            if (m_MouseDownRowIndex == -1)
            {
                return;
            }

            Size dragSize = SystemInformation.DragSize;

            m_AreaInWhichDragDropNotYetAllowed = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                                         e.Y - (dragSize.Height / 2)), dragSize);
        }

        /// <summary>
        /// Defines what will happen on every grid-level mouse move event on the grid.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!AllowDrop || 
                m_MouseDownRowIndex <= -1 || 
                e == null || 
                e.Button != MouseButtons.Left || 
                m_AreaInWhichDragDropNotYetAllowed == Rectangle.Empty || 
                m_AreaInWhichDragDropNotYetAllowed.Contains(e.X, e.Y))
            {
                return;
            }
                
            // drag and drop is only allowed if the mouse has moved out 
            // of AreaInWhichDragDropNotYetAllowed
            DoDragDrop(Rows[m_MouseDownRowIndex].Tag, DragDropEffects.Move); 
        }

        /// <summary>
        /// Defines what will happen on every grid-level drag and drop event on the grid.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (drgevent.Effect != DragDropEffects.Move)
            {
                return;
            }

            Point clientPoint = PointToClient(new Point(drgevent.X, drgevent.Y));

            HitTestInfo hts = HitTest(clientPoint.X, clientPoint.Y);
            if (hts == null)
            {
                return;
            }

            m_DragOverRowIndex = hts.RowIndex;

            if (m_MouseDownRowIndex != -1 && 
                m_DragOverRowIndex != -1 && 
                m_MouseDownRowIndex != m_DragOverRowIndex)
            {
                FireDragDropIndicateEvent(m_MouseDownRowIndex, m_DragOverRowIndex, drgevent.Data);
                m_MouseDownRowIndex = -1;
                m_DragOverRowIndex = -1;
                m_AreaInWhichDragDropNotYetAllowed = Rectangle.Empty;
            }
        }

        /// <summary>
        /// Defines what will happen on every grid-level drag (or pointer move) event on the grid.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            if (drgevent == null)
            {
                return;
            }

            Point clientPoint = PointToClient(new Point(drgevent.X, drgevent.Y));

            HitTestInfo hts = HitTest(clientPoint.X, clientPoint.Y);
            if (hts == null)
            {
                return;
            }

            m_DragOverRowIndex = hts.RowIndex;

            if (m_DragOverRowIndex != -1 && 
                m_MouseDownRowIndex != -1 && 
                m_MouseDownRowIndex != m_DragOverRowIndex)
            {
                drgevent.Effect = DragDropEffects.Move;
            }
            else
            {
                drgevent.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Defines what will happen on every grid-level pressing of Esc key while performing dragging and dropping.
        /// In such a case, previously set action variables are flushed.
        /// </summary>
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs qcdevent)
        {
            base.OnQueryContinueDrag(qcdevent);
            if (qcdevent != null && qcdevent.EscapePressed)
            {
                m_MouseDownRowIndex = -1;
                m_DragOverRowIndex = -1;
                m_AreaInWhichDragDropNotYetAllowed = Rectangle.Empty;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Handles notification of the grid-row drag and drop procedure.
        /// </summary>
        private void FireDragDropIndicateEvent(int previousRowIndex, int newRowIndex, object draggedData)
        {
            EventHandler<DragDropIndicateEventArgs> handler = DragDropIndicate;
            if (handler != null)
            {
                handler(this, new DragDropIndicateEventArgs(previousRowIndex, newRowIndex, draggedData));
            }
        }

        #endregion

    }


    /// <summary>
    /// Object of this class will be provided as an argument for <see cref="DragDropIndicatingDataGridView.DragDropIndicate"/> event.
    /// </summary>
    public sealed class DragDropIndicateEventArgs : EventArgs
    {
        private int m_PreviousRowIndex;
        private int m_NewRowIndex;
        private object m_DraggedData;


        /// <summary>
        /// Index to the previous (before dropping) position of the dragged row.
        /// </summary>
        public int PreviousRowIndex
        {
            get { return m_PreviousRowIndex; }
        }

        /// <summary>
        /// Index to the new (after dropping) position of the dragged row.
        /// </summary>
        public int NewRowIndex
        {
            get { return m_NewRowIndex; }
        }

        /// <summary>
        /// Items in the grid are of type DataGridViewRow and the dragged item is grid["columnname", rowindex].Value.
        /// </summary>
        public object DraggedData
        {
            get { return m_DraggedData; }
        }


        /// <summary>
        /// One and only constructor.
        /// </summary>
        public DragDropIndicateEventArgs(int previousRowIndex, int newRowIndex, object draggedData)
        {
            m_PreviousRowIndex = previousRowIndex;
            m_NewRowIndex = newRowIndex;
            m_DraggedData = draggedData;
        }
    }
}

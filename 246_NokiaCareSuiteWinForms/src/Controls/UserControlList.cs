/*
 * Hosts item panels inside a single layout panel and keeps every panel at least as wide as the
 * visible client area, widening the panel when a panel needs more room. Items reach the panel
 * through AddItem, AddItems and RemoveItem, which attach or detach this control's handlers on the
 * item and then redo the width pass. Those handlers re-raise each item event as an Item… event
 * with this list as sender. The Selected handler stores the current item, and the arrow-key
 * handler and OnLeave both depend on it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Nokia.CareSuite.WinForms.Controls
{
  /// <summary>
  /// Quick reference link
  /// http://msdn.microsoft.com/en-us/library/system.windows.forms.keys.aspx
  /// </summary>
  public class UserControlList : UserControl
  {
    #region Fields

    /// <summary>
    /// Collection created with this list as owner; it appears to route additions and removals back
    /// through AddItem, AddItems and RemoveItem.
    /// </summary>
    private UserControlListItemCollection items;
    /// <summary>
    /// Last item that raised Selected; stays null until one does, which makes the key navigation
    /// fall into its catch block.
    /// </summary>
    private UserControlListItem selectedItem;
    #endregion

    public UserControlList()
    {
      // Created before InitializeComponent, so layoutPanel is still null here; Host and the layout
      // methods can only be used after the constructor finishes.
      items = new UserControlListItemCollection (this);
      // Arrow-key navigation wraps around by default.
      IsCyclic = true;
      InitializeComponent ();
    }

    #region Properties

    public UserControlListItemCollection Items
    {
      get { return items; }
    }

    protected Control Host
    {
      get { return layoutPanel; }
    }

    public bool IsCyclic {get; set;}

    #endregion

    #region Events

    protected override void OnClientSizeChanged( EventArgs e )
    {
      base.OnClientSizeChanged( e );

      this.SuspendLayout ();
      layoutPanel.SuspendLayout ();
      // Setting the minimum size to the client size makes the panel fill the visible area even
      // when it holds few or narrow items.
      layoutPanel.MinimumSize = ClientSize;
      ResizeListControls( ClientSize.Width );
      // Recomputes the scrollbars after the panel width may have grown past the client width.
      AdjustFormScrollbars( true);
      layoutPanel.ResumeLayout ();
      this.ResumeLayout();
    }

    protected override void OnLeave( EventArgs e )
    {
      base.OnLeave( e );

      // Requests a layout pass on the panel for the selected item's control when focus leaves the
      // list.
      if ( selectedItem != null )
        layoutPanel.PerformLayout( selectedItem.Control, string.Empty );
    }

    internal void AddItem( UserControlListItem item )
    {
      this.SuspendLayout();
      layoutPanel.SuspendLayout();

      // These subscriptions must match the removals in RemoveItem one for one, or handlers stay
      // attached or fire twice.
      item.MouseEnter += OnItemMouseEnter;
      item.MouseLeave += OnItemMouseLeave;
      item.MouseHover += OnItemMouseHover;
      item.MouseDown += OnItemMouseDown;
      item.MouseUp += OnItemMouseUp;
      item.ItemDrag += OnItemDrag;
      item.Click += OnItemClick;
      item.DoubleClick += OnItemDoubleClick;
      item.KeyDown += OnItemKeyDown;
      item.KeyUp += OnItemKeyUp;
      item.Selected += OnItemSelected;

      Control ctl = item.Control;
      if ( ctl != null )
      {
        // Zero margin and no docking let the layout panel alone decide placement and let
        // ResizeListControls set the width directly.
        ctl.Margin = new Padding( 0 );
        ctl.Dock = DockStyle.None;
        layoutPanel.Controls.Add( ctl );
      }

      // Re-applies the client-area minimum and width pass so the new panel matches its siblings
      // right away.
      layoutPanel.MinimumSize = this.ClientSize;
      ResizeListControls(this.ClientSize.Width);

      layoutPanel.ResumeLayout();
      this.ResumeLayout(true);
    }

    internal void RemoveItem( UserControlListItem item )
    {
      this.SuspendLayout();
      layoutPanel.SuspendLayout();

      // The control is removed before the handlers are detached, all inside one suspended layout.
      layoutPanel.Controls.Remove(item.Control);

      item.MouseEnter -= OnItemMouseEnter;
      item.MouseLeave -= OnItemMouseLeave;
      item.MouseHover -= OnItemMouseHover;
      item.MouseDown -= OnItemMouseDown;
      item.MouseUp -= OnItemMouseUp;
      item.ItemDrag -= OnItemDrag;
      item.Click -= OnItemClick;
      item.DoubleClick -= OnItemDoubleClick;
      item.KeyDown -= OnItemKeyDown;
      item.KeyUp -= OnItemKeyUp;
      item.Selected -= OnItemSelected;

      layoutPanel.MinimumSize = ClientSize;
      ResizeListControls( ClientSize.Width );

      layoutPanel.ResumeLayout();
      this.ResumeLayout( true);
    }

    internal void Sort( Comparison<Control> comparer )
    {
      this.SuspendLayout();
      layoutPanel.SuspendLayout();

      // Suspending both controls around the reorder gives a single layout pass when
      // ResumeLayout(true) runs.
      layoutPanel.Sort( comparer );

      layoutPanel.ResumeLayout();
      this.ResumeLayout( true );
    }

    internal void Filter( Predicate<Control> comparer )
    {
      this.SuspendLayout();
      layoutPanel.SuspendLayout();

      // Same suspend and resume pattern as Sort; the predicate chooses which controls the panel
      // shows.
      layoutPanel.Filter( comparer );

      layoutPanel.ResumeLayout();
      this.ResumeLayout(true);      
    }

    internal void AddItems( UserControlListItem[] items )
    {
      this.SuspendLayout();
      layoutPanel.SuspendLayout();

      // i advances only for non-null controls, so the controls that are added keep the items'
      // order.
      int i = 0;
      Control[] ctls = new Control[items.Length];
      foreach ( UserControlListItem item in items )
      {
        item.MouseEnter += OnItemMouseEnter;
        item.MouseLeave += OnItemMouseLeave;
        item.MouseHover += OnItemMouseHover;
        item.MouseDown += OnItemMouseDown;
        item.MouseUp += OnItemMouseUp;
        item.ItemDrag += OnItemDrag;
        item.Click += OnItemClick;
        item.DoubleClick += OnItemDoubleClick;
        item.KeyDown += OnItemKeyDown;
        item.KeyUp += OnItemKeyUp;
        item.Selected += OnItemSelected;

        Control ctl = item.Control;
        if ( ctl != null )
        {
          ctl.Margin = new Padding( 0 );
          ctl.Dock = DockStyle.None;
          ctls[i++] = ctl;
        }
      }
      // Adding all controls in one call avoids a layout pass per control.
      layoutPanel.Controls.AddRange( ctls );

      layoutPanel.MinimumSize = ClientSize;
      ResizeListControls( ClientSize.Width );

      layoutPanel.ResumeLayout();
      this.ResumeLayout(true);
    }

    internal void RemoveItems()
    {
      // Clears only the panel's controls; item handlers and selectedItem are not touched here.
      layoutPanel.Controls.Clear();
    }

    internal void ResizeListControls( int preferredWidth )
    {
      // Panels that fit get stretched to preferredWidth, and the panel takes the widest panel that
      // does not fit. Example with preferredWidth 300: a panel with preferred width 250 becomes
      // 300, a panel 420 wide that wants 400 stays 420, and the panel ends up 420.
      int actualPrefWidth = preferredWidth;
      foreach ( Control item in layoutPanel.Controls)
      {
        item.SuspendLayout();
        if ( item.PreferredSize.Width <= preferredWidth )
          item.Width = preferredWidth;
        else if ( item.Width > actualPrefWidth )
          actualPrefWidth = item.Width;
        item.ResumeLayout ();
      }
      layoutPanel.Width = actualPrefWidth;
    }

    #region Events

    #region ItemMouseEnter
    
    /// <summary>
    /// Each Item… event below re-raises an item event with this list as sender; the item is taken
    /// with an "as" cast, so a sender that is not a UserControlListItem arrives as null.
    /// </summary>
    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemMouseEnter;

    protected virtual void OnItemMouseEnter( object sender, EventArgs e )
    {
      if ( ItemMouseEnter != null )
        ItemMouseEnter( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemMouseHover

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemMouseHover;

    protected virtual void OnItemMouseHover( object sender, EventArgs e )
    {
      if ( ItemMouseHover != null )
        ItemMouseHover( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemMouseLeave

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemMouseLeave;

    protected virtual void OnItemMouseLeave( object sender, EventArgs e )
    {
      if ( ItemMouseLeave != null )
        ItemMouseLeave( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemMouseDown

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemMouseDown;

    /// <summary>
    /// Focuses the item's control before notifying subscribers, so handlers already see the clicked
    /// item as the focused one.
    /// </summary>
    protected virtual void OnItemMouseDown( object sender, MouseEventArgs e )
    {
      (sender as UserControlListItem).Control.Select ();
      if ( ItemMouseDown != null )
        ItemMouseDown( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemMouseUp

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemMouseUp;

    protected virtual void OnItemMouseUp( object sender, MouseEventArgs e )
    {
      if ( ItemMouseUp != null )
        ItemMouseUp( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemDrag
    
    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemDrag;

    protected virtual void OnItemDrag( object sender, MouseEventArgs e )
    {
      if ( ItemDrag != null )
        ItemDrag( this, new UserControlListItemEventArgs( sender as UserControlListItem ) );
    }

    #endregion

    #region ItemClick

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemClick;

    protected virtual void OnItemClick( object sender, EventArgs e )
    {              
      if ( ItemClick != null )
        ItemClick( this, new UserControlListItemEventArgs( sender as UserControlListItem ));
    }

    #endregion

    #region ItemDoubleClick

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemEventArgs> ItemDoubleClick;

    protected virtual void OnItemDoubleClick( object sender, EventArgs e )
    {
      if ( ItemDoubleClick != null )
        ItemDoubleClick( this, new UserControlListItemEventArgs( sender as UserControlListItem ));
    }

    #endregion

    #region ItemKeyDown

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemKeyEventArgs> ItemKeyDown;

    /// <summary>
    /// Only defers to the base implementation.
    /// </summary>
    protected override bool ProcessKeyPreview( ref Message m )
    {
      return base.ProcessKeyPreview( ref m );
    }

    protected virtual void OnItemKeyDown( object sender, KeyEventArgs e )
    {
      // Down and Up step by one item, Left and Right by ten; any other key keeps offset 0 and
      // reselects the current item.
      int index = 0;
      switch ( e.KeyCode )
      {
        case Keys.Down:
          index = 1;
          break;
        case Keys.Up:
          index = -1;
          break;
        case Keys.Left:
          index = -10;
          break;
        case Keys.Right:
          index = 10;
          break;
      }

      try
      {
        index = layoutPanel.Controls.IndexOf( selectedItem.Control) + index;
        if ( IsCyclic )
        {
          // C# % keeps the sign. With 5 controls: 4+1=5 gives 0, and 0-1=-1 gives 4. With -10 from
          // index 2: -8 % 5 is -3, which is then mapped to 2.
          index = index % layoutPanel.Controls.Count;
          index = index < 0 ? index + layoutPanel.Controls.Count : index;
        }
        else
        {     
          // Without wrapping the index is clamped, so stepping past either end stops on the first
          // or last item.
          if ( index >= layoutPanel.Controls.Count )
            index = layoutPanel.Controls.Count - 1;
          if ( index < 0 )
            index = 0;
        }

        // Selecting the control is expected to make the item raise Selected, which updates
        // selectedItem through OnItemSelected.
        layoutPanel.Controls[index].Select ();
      }
      catch ( Exception oEx )
      {
        // A null selectedItem, an empty list or a bad index ends up here and only prints the
        // message; subscribers are still notified below.
        Console.WriteLine( oEx.Message );
      }

      if ( ItemKeyDown != null )
        ItemKeyDown( this, new UserControlListItemKeyEventArgs( sender as UserControlListItem, e ) );
    }

    #endregion

    #region ItemKeyUp

    [Category( "ItemEvents" )]
    [Browsable( true )]
    public event EventHandler<UserControlListItemKeyEventArgs> ItemKeyUp;

    protected virtual void OnItemKeyUp( object sender, KeyEventArgs e )
    {
      if ( ItemKeyUp != null )
        ItemKeyUp( this, new UserControlListItemKeyEventArgs( sender as UserControlListItem, e ) );
    }

    #endregion

    #region ItemSelected

    /// <summary>
    /// The only place selectedItem is set.
    /// </summary>
    protected virtual void OnItemSelected( object sender, EventArgs e )
    {
      selectedItem = sender as UserControlListItem;
    }

    #endregion

    #endregion

    #endregion

    #region Component Designer Generated Code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // InitializeComponent never assigns components, so this branch is skipped unless it is set
      // elsewhere.
      if ( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Custom panel that holds all item controls and supplies the Sort and Filter used above.
    /// </summary>
    UserControlListLayoutPanel layoutPanel;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UserControlList ) );
      this.layoutPanel = new Nokia.CareSuite.WinForms.Controls.UserControlListLayoutPanel();
      this.SuspendLayout ();
      // 
      // layoutPanel
      // 
      resources.ApplyResources( this.layoutPanel, "layoutPanel" );
      this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.layoutPanel.Name = "layoutPanel";
      // 
      // $this
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources( this, "$this" );
      this.BackColor = System.Drawing.Color.Silver;
      this.Controls.Add( this.layoutPanel );
      this.DoubleBuffered = true;
      this.Name = "UserControlList";
      this.ResumeLayout( false );
      this.PerformLayout ();

    }

    #endregion

    private IContainer components;
  }
}

/*
 * Declares a sealed TableLayoutPanel subclass whose empty constructor and focus overrides add no
 * behavior of their own.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
namespace Nokia.CareSuite.WinForms.Controls
{
  public sealed class UserControlListTableLayoutPanel : TableLayoutPanel
  {
    public UserControlListTableLayoutPanel()
    {
    }
    /// <summary>
    /// The base calls keep the Enter and Leave events raised; dropping them would silence those
    /// events for subscribers.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
    }
    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
    }
  }
}

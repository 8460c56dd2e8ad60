/*
 * The top-down panel of a UserControlList that holds the item controls. Sort puts the controls
 * in the order a comparison gives; Filter shows only those a predicate accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class UserControlListLayoutPanel : FlowLayoutPanel
    {
        public UserControlListLayoutPanel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0);
            Padding = new Padding(0);
        }

        public void Sort(Comparison<Control> comparer)
        {
            List<Control> controls = Controls.Cast<Control>().ToList();
            controls.Sort(comparer);
            for (int i = 0; i < controls.Count; i++)
            {
                Controls.SetChildIndex(controls[i], i);
            }
        }

        public void Filter(Predicate<Control> comparer)
        {
            foreach (Control control in Controls)
            {
                control.Visible = comparer(control);
            }
        }
    }
}

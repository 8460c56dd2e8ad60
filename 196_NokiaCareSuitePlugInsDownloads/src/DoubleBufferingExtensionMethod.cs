/*
 * Sets the grid's protected DoubleBuffered property by reflection, looking it up by name among
 * non-public instance properties, because DataGridView does not expose it publicly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.Downloads
{
    public static class DoubleBufferingExtensionMethod
    {
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);

            pi.SetValue(dgv, setting, null);
        }
    }
}

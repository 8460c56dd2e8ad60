/*
 * Pairs an integer value with a name, and ToString returns the name, so a control that lists items
 * by their ToString shows the name.
 */
using System;
using Nokia.CareSuite.UI.Controls;


namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    public class ListItem
    {
        public ListItem(int value, String name)
        {
            this.Value = value;
            this.Name = name;
        }

        public int Value { get; set; }
        public String Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

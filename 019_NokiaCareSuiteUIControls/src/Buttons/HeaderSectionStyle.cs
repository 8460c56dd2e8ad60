/*
 * Looks of a CollapseButton section header. Only the collapsible styles (Collapsable, Expandable,
 * ExpandableCollapsable, AccordionStyle) toggle the section on click, and NotCollapsibleWithoutLine
 * and None draw no line under the header text; every other style is a fixed header with a line.
 */
namespace Nokia.CareSuite.UI.Controls.Buttons
{
    /// <summary>
    /// Section header style.
    /// </summary>
    public enum HeaderSectionStyle
    {
        Default,
        Normal,
        None,
        Collapsable,
        Expandable,
        ExpandableCollapsable,
        AccordionStyle,
        NotCollapsibleWithoutLine,
        Section,
        Standard,
        Simple,
        Plain,
        SingleLine,
        Header,
        HeaderOnly,
        Main,
        Overview,
        PlugIn,
        Plugin,
        PlugInHeaderPainted,
        CareSuiteFeatureHeader,
        KeyMetric,
        InnerArea,
        NoPanel,
        RoundTop,
        Centered,
        BoldFont,
        Formal,
        Light,
        Dark,
        Disabled,
        Success,
        Blue,
        Bluewhite,
        BlackTextInBlueGradientLead,
        Gray,
        Grey,
        GreenDown,
        InverterWhite,
        Orange,
        White,
        Ethernet,
        PlugIn_Tree_SectionHeader,
        Gray180,
        Section1,
        Section2,
        Section3
    }
}

/*
 * Groups a box grid's sizes, spacing, counts, backlight level and colors into one value.
 */
using System.Collections.Generic;


namespace Nokia.Chi.Product.UserInterface
{
    public struct DisplayCalibrationPicture
    {
        public int BoxHeight, BoxWidth;
        public int SpaceBetweenRows, SpaceBetweenColumns;
        public byte BacklightIntensity;
        public int ColumnCount, RowCount;
        /// <summary>
        /// Lists are reference types, so copies of this struct share one list.
        /// </summary>
        public List<BoxColorData> ColorDatas;
        
    }
}

/*
 * Chi copy of the Braretix user interface library's ColorCalibrationPicture.cs (180): the Chi and Braretix product
 * libraries are twins; only the family names differ.
 */
using System.Collections.Generic;

namespace Nokia.Chi.Product.UserInterface
{
         /// <summary>
         /// Box and spacing sizes lay out a grid, so ColorDatas holds RowCount * ColumnCount
         /// entries, e.g. 3 rows by 4 columns needs 12 colours.
         /// </summary>
         public struct ColorCalibrationPicture
    {

	    public int BoxHeight ;
        public int BoxWidth;
	    public int SpaceBetweenRows;
	    public int SpaceBetweenColumns;
        public int ColumnCount;
        public int RowCount ;

	    public List<BoxColorData> ColorDatas;
    };
}

/*
 * Computes vertical positions for UI items, exposed to XSLT as an extension object under the
 * urn:wp namespace. The lists top and maxHeight work as a stack of levels: each level holds its
 * next Y offset and the tallest item in its current row. GetTop places items, ReCalculateTop ends
 * a row, and AddNewRangTop and RemoveOldRangTop push and pop nested ranges.
 */
using System;
using System.Globalization;
using System.Collections;

namespace Evnevia.XsltExtend
{
    /// <summary>
    ///  Summary description for XsltExtendForUI.
    /// </summary>
    public class XsltExtendForUI
    {
        #region const define

        private const string ClassUrl = "urn:wp";

        #endregion const define

        #region Private data member

        //新增屬性的Top，每行Row一個Item
        private ArrayList top = new ArrayList(); //改為array list來控制取最大的高度
        private ArrayList maxHeight = new ArrayList(); //記錄該層本行的最大高度
        private int tempHeight = 0;
        private int tempItemHeight = 0;

        #endregion Private data member

        #region Constructors

        public XsltExtendForUI()
        {
            //先清空
            this.top.Clear();
            this.maxHeight.Clear();
            this.top.Add(6);
            this.maxHeight.Add(0);
            this.tempHeight = 0;
        }

        #endregion Constructors

        #region XSLT External Object URL

        public static string XsltUrl
        {
            get { return ClassUrl; }
        }

        #endregion XSLT External Object URL

        #region For UI Position

        public int GetTop(int height)
        {
            // Only the innermost level changes: with top 6 and items of height 20 then 30 in one
            // row, both get 6 and the row's max becomes 30.
            if (((int) this.maxHeight[this.maxHeight.Count - 1]) < height) this.maxHeight[this.maxHeight.Count - 1] = height;
            return (int) this.top[this.top.Count - 1];
        }

        public void ReCalculateTop()
        {
            // The next row starts below the tallest item plus a 6-unit gap, so the example gives 6
            // + 30 + 6 = 42.
            this.top[this.top.Count - 1] = ((int) this.top[this.top.Count - 1] + (int) this.maxHeight[this.maxHeight.Count - 1] + 6);
            this.maxHeight[this.maxHeight.Count - 1] = 0;
        }

        public void AddNewRangTop()
        {
            this.top.Add(6);
            this.maxHeight.Add(0);
        }

        public void RemoveOldRangTop()
        {
            // The base level is never removed, so the last-index reads in the other methods still
            // find an entry.
            if (top.Count > 1 & this.maxHeight.Count > 1)
            {
                this.top.RemoveAt(this.top.Count - 1);
                this.maxHeight.RemoveAt(this.maxHeight.Count - 1);
            }
        }

        public void ReCalculateTopWithGroup(int iBorder)
        {
            // This adds only the height stored by the latest CalculateHeightInGroup call, and a
            // second call adds nothing.
            this.top[this.top.Count - 1] = ((int) this.top[this.top.Count - 1] + tempItemHeight);
            tempItemHeight = 0;
        }

        public void CalculateHeightInGroup(int itemHeight, int iBorder)
        {
            tempItemHeight = itemHeight + iBorder;
            tempHeight = tempHeight + tempItemHeight;
        }

        public void CalculateNewTop(int iBorder)
        {
            // A following ReCalculateTop then moves past the whole group.
            maxHeight[maxHeight.Count - 1] = this.tempHeight + iBorder + 6;
            tempHeight = 0;
        }

        public void AddNewRangTop(int span)
        {
            this.top.Add(span);
            this.maxHeight.Add(0);
        }

        public string ReCalculateTopWithNewBreakLine()
        {
            // The method returns an empty string, so the call writes no text into the output.
            this.top[this.top.Count - 1] = ((int)this.top[this.top.Count - 1] + 25);
            this.maxHeight[this.maxHeight.Count - 1] = 0;
            return string.Empty;
        }

        public void ReCalculateTop(int span)
        {
            this.top[this.top.Count - 1] = ((int) this.top[this.top.Count - 1] + (int) this.maxHeight[this.maxHeight.Count - 1] + span);
            this.maxHeight[this.maxHeight.Count - 1] = 0;
        }

        #endregion For UI Position

        #region root created in xslt

        public string DateFormat(string strDate, string strFormat)
        {
            string strResult = string.Empty;
            try
            {
                // Null, empty or unparsable dates give an empty string.
                if (strDate != null && strDate.Length>0 )
                strResult = DateTime.Parse(strDate).ToString(strFormat, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return strResult;
        }

        public string FormatNumber(string number)
        {
            string strResult = String.Empty;
            // The check ignores case, so "nan" also becomes empty.
            if (String.Compare (number, "NaN", true) != 0)
                strResult = number;
            return strResult;
        }

        #endregion root created in xslt
    }
}

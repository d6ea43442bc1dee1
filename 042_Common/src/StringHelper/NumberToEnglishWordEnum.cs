/*
 * Maps loosely typed input to EnglishFractionType. Other input types and any conversion error fall
 * back to PureDecimalNumber.
 */
using System;

using Common.StringHelper;
using Common.NumericHelper;

namespace Common.StringHelper
{
    [Serializable]
    public class NumberToEnglishWordEnum
    {
        private NumberToEnglishWordEnum()
        {
        }

        [Serializable]
        public enum EnglishFractionType
        {
            Nil = 0,
            Cent,
            Percent,
            PureDecimalNumber
        };

        public static EnglishFractionType CovertToEnglishFractionType(object arg)
        {
            try
            {
                if (arg is string)
                {
                    string val = arg.ToString();
                    // Names parse case-insensitively, so "percent" gives Percent. A string that
                    // CheckNumeric accepts is converted as a number, so "1" gives Cent. An unknown
                    // name makes Enum.Parse throw and ends in PureDecimalNumber.
                    if (!CheckNumeric.IsNumeric(val))
                        return (EnglishFractionType)Enum.Parse(typeof(EnglishFractionType), (string)arg, true);
                    else
                        return (EnglishFractionType)Convert.ToInt32(val);
                }
                else if (arg is int || arg is long || arg is short)
                    return (EnglishFractionType)Convert.ToInt32(arg);
                else
                    return EnglishFractionType.PureDecimalNumber;
            }
            catch
            {
                return EnglishFractionType.PureDecimalNumber;
            }
        }
    }
}

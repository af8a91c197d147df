/*
 * Orders strings so that embedded numbers sort by value, by splitting strings into runs of one
 * character category and comparing them run by run. Compare first classifies each whole string
 * with GetStringType. Blank strings go first, strings of the same category compare by that
 * category's rule, and two all-roman strings compare by summed value. Any other pair goes to
 * JudgeXY, which classifies the first characters and lifts the leading run of that category
 * through fucntionPairs. It compares the two runs with Compare and, on a tie, cuts them off and
 * recurses on the rest.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace eZReportor
{
    public class NaturalStringComparer : IComparer<string>
    {
        /// <summary>
        /// Maps each code GetStringType returns (1 blank, 2 punctuation, 3 symbol, 4 number, 5
        /// lowercase, 6 uppercase, 7 Chinese, 8 roman, 9 other) to the function that takes the
        /// leading run of that category, so every lookup in JudgeXY finds a key.
        /// </summary>
        Dictionary<int, System.Func<string, string>> fucntionPairs = new Dictionary<int, System.Func<string, string>>();
        public NaturalStringComparer()
        {
            fucntionPairs = new Dictionary<int, System.Func<string, string>>
                {
                    { 1, (str) => { return GetEmptyPart(str); } },
                    { 2, (str) => { return GetPunctuationPart(str); } },
                    { 3, (str) => { return GetSymbolPart(str); } },
                    { 4, (str) => { return GetNumericPart(str); } },
                    { 5, (str) => { return GetLowerPart(str); } },
                    { 6, (str) => { return GetUpPart(str); } },
                    { 7, (str) => { return GetChinesePart(str); } },
                    { 8, (str) => { return GetRomanNumeralPart(str); } },
                    { 9, (str) => { return str.Substring(0, 1); } },
                };
        }
        /// <summary>
        /// Sums each numeral's value and skips other characters, so "ⅩⅡ" gives 12 and a string
        /// without numerals gives 0; every character IsRomanNumeral accepts has an entry.
        /// </summary>
        private int RomanNumeralToInt(string roman)
        {
            Dictionary<char, int> romandivt = new Dictionary<char, int> { { 'Ⅰ', 1 }, { 'Ⅱ', 2 }, { 'Ⅲ', 3 }, { 'Ⅳ', 4 }, { 'Ⅴ', 5 }, { 'Ⅵ', 6 }, { 'Ⅶ', 7 }, { 'Ⅷ', 8 }, { 'Ⅸ', 9 }, { 'Ⅹ', 10 }, { 'Ⅺ', 11 }, { 'Ⅻ', 12 }, { 'Ⅼ', 50 }, { 'Ⅽ', 100 }, { 'Ⅾ', 500 }, { 'Ⅿ', 1000 }, { 'ⅰ', 1 }, { 'ⅱ', 2 }, { 'ⅲ', 3 }, { 'ⅳ', 4 }, { 'ⅴ', 5 }, { 'ⅵ', 6 }, { 'ⅶ', 7 }, { 'ⅷ', 8 }, { 'ⅸ', 9 }, { 'ⅹ', 10 }, { 'ↀ', 1000 }, { 'ↁ', 5000 }, { 'ↂ', 10000 } };
            int intnum = 0;
            foreach (var item in roman)
            {
                if (romandivt.ContainsKey(item)) 
                {
                    intnum += romandivt[item];
                }
            }
            return intnum;
        }
        /// <summary>
        /// Concatenates decimal text instead of adding, so "ⅩⅩ" gives "1010", which JudgeXY then
        /// compares as a number through Compare.
        /// </summary>
        private string RomanNumeralToStr(string roman)
        {
            Dictionary<char, string> romandivt = new Dictionary<char, string> { { 'Ⅰ', "1" }, { 'Ⅱ', "2" }, { 'Ⅲ', "3" }, { 'Ⅳ', "4" }, { 'Ⅴ', "5" }, { 'Ⅵ', "6" }, { 'Ⅶ', "7" }, { 'Ⅷ', "8" }, { 'Ⅸ', "9" }, { 'Ⅹ', "10" }, { 'Ⅺ', "11" }, { 'Ⅻ', "12" }, { 'Ⅼ', "50" }, { 'Ⅽ', "100" }, { 'Ⅾ', "500" }, { 'Ⅿ', "1000" }, { 'ⅰ', "1" }, { 'ⅱ', "2" }, { 'ⅲ', "3" }, { 'ⅳ', "4" }, { 'ⅴ', "5" }, { 'ⅵ', "6" }, { 'ⅶ', "7" }, { 'ⅷ', "8" }, { 'ⅸ', "9" }, { 'ⅹ', "10" }, { 'ↀ', "1000" }, { 'ↁ', "5000" }, { 'ↂ', "10000" } };
            string strnum = string.Empty;
            foreach (var item in roman)
            {
                if (romandivt.ContainsKey(item))
                {
                    strnum += romandivt[item];
                }
            }
            return strnum;
        }
        public int Compare(string x, string y)
        {
            int xType = GetStringType(x);
            int yType = GetStringType(y);

            // An empty string also counts as blank, so "" and "   " compare equal and both sort
            // before every non-blank string.
            if (xType == 1 || yType == 1)
            {
                if (xType == 1 && yType == 1) { return 0; }
                else if (xType == 1) { return -1; }
                else { return 1; }
            }
            else if (xType <=7 && yType <= 7)
            {
                if (xType != yType)
                {
                    // Different whole-string categories sort by code alone: "12" (4) against "abc"
                    // (5) gives -1, and "abc" against "ABC" (6) gives -1, so all-lowercase strings
                    // precede all-uppercase ones.
                    return xType - yType; ;
                }
                else if (xType == 4)
                {
                    // Both strings parsed when they were classified, so these calls succeed here;
                    // "9" against "10" gives -1, though ordinal comparison would put "9" last.
                    double dx;
                    double.TryParse(x, out dx);
                    double dy;
                    double.TryParse(y, out dy);
                    double result = dx - dy;
                    if (result > 0)
                    {
                        return 1;
                    }
                    else if (result == 0)
                    {
                        return 0;
                    }
                    else if (result < 0)
                    {
                        return -1;
                    }
                }
                else if (xType == 2 || xType == 3 || xType == 5 || xType == 6)
                {
                    // Ordinal comparison goes by UTF-16 code unit and applies no culture rules.
                    return string.Compare(x, y, System.StringComparison.Ordinal);
                }
                else if (xType == 7)
                {
                    CompareInfo compare = new CultureInfo("zh-CN").CompareInfo;
                    int order = compare.Compare(x, y, CompareOptions.StringSort);
                    if (order < 0)
                    {
                        return -1;
                    }
                    else if (order > 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }else if(xType == 8 &&yType == 8)
            {
                // Each numeral character adds its value and subtraction is never applied, so "ⅠⅤ"
                // gives 1 + 5 = 6.
                int xValue = RomanNumeralToInt(x);
                int yValue = RomanNumeralToInt(y);
                return xValue.CompareTo(yValue);
            }
            // Reached for mixed strings, type-9 strings, or a roman string against a non-roman
            // one; blank and empty strings returned earlier, so both strings have a first
            // character.
            var dataX = x.Substring(0, 1);
            var dataY = y.Substring(0, 1);
            return JudgeXY(x, y, dataX, dataY);
        }
        /// <summary>
        /// subX and subY must be the first characters of x and y. Trace for "file10" against
        /// "file9": the lowercase runs "file" tie and are cut off, the digit runs "10" and "9" then
        /// compare as numbers, and the result is 1.
        /// </summary>
        private int JudgeXY(string x, string y, string subX, string subY)
        {
            int xType = GetStringType(subX);
            int yType = GetStringType(subY);
            var xdata = fucntionPairs[xType](x);
            // A roman run arrives as digit text, so "Ⅻ" against "5" compares "12" with "5" as
            // numbers and gives 1.
            var ydata = fucntionPairs[yType](y);
            // The Compare call can itself come back here through its own mixed-string path. A
            // type-9 character (a tab, kana) is a run of its own, sorted after the other categories
            // and against another such character by code point.
            int order = xType != 9 && yType != 9 ? Compare(xdata, ydata) : xType != yType ? xType - yType : string.CompareOrdinal(xdata, ydata);
            if (order == 0)
            {
                // This removes the characters the runs took; a roman run is compared as converted
                // digits, so its own length is removed, not that of the digits.
                x = x.Substring(xType == 8 ? GetRomanNumeralRun(x).Length : xdata.Length);
                y = y.Substring(yType == 8 ? GetRomanNumeralRun(y).Length : ydata.Length);
                int xlength = x.Length;
                int ylength = y.Length;
                // After a tie the next runs decide; when one side runs out, the string that ended
                // first sorts first, so "ab" against "ab1" gives -1.
                if (xlength > 0 && ylength > 0)
                {
                    subX = x.Substring(0, 1);
                    subY = y.Substring(0, 1);
                    return JudgeXY(x, y, subX, subY);
                }
                else if (xlength == 0 && ylength == 0)
                {
                    return 0;
                }
                else if (xlength == 0 && ylength > 0)
                {
                    return -1;
                }
                else if (xlength > 0 && ylength == 0)
                {
                    return 1;
                }
            }
            // A non-zero run comparison settles the whole result without looking at later runs.
            return order;
        }
        /// <summary>
        /// Returns the code of the first test passed, in this order: blank, roman, punctuation,
        /// symbol, number, lowercase, uppercase, Chinese, otherwise 9.
        /// </summary>
        private int GetStringType(string str)
        {
            if (JudgeAllEmpty(str)) { return 1; }
            else if (IsRomanNumeral(str))
            {
                return 8;
            }
            else if (JudgeAllIPunctuation(str)) { return 2; }
            else if (JudgeAllIsSymbol(str)) { return 3; }
            else
            {
                double number;
                // double.TryParse follows the current culture and accepts signs and exponents, so
                // "-3" and "1e3" count as numbers here, while GetNumericPart takes only digit
                // runs.
                if (double.TryParse(str, out number)) { return 4; }
                else if (judgeAllIsLower(str)) { return 5; }
                else if (JudgeAllIsUpper(str)) { return 6; }
                else if (JudgeAllIsChinese(str)) { return 7; }
                else { return 9; }
            }
        }
        /// <summary>
        /// Only the plain space counts; a tab or other whitespace fails, and an empty string
        /// passes.
        /// </summary>
        private bool JudgeAllEmpty(string str)
        {
            int index = 0;
            while (index < str.Length)
            {
                if (str[index] != ' ') { return false; }
                index++;
            }
            return true;
        }
        private bool JudgeAllIsSymbol(string str)
        {
            int index = 0;
            while (index < str.Length)
            {
                if (!char.IsSymbol(str[index])) { return false; }
                index++;
            }
            return true;
        }
        private bool JudgeAllIPunctuation(string str)
        {
            int index = 0;
            while (index < str.Length)
            {
                if (!char.IsPunctuation(str[index])) { return false; }
                index++;
            }
            return true;
        }
        /// <summary>
        /// Accepts only code units from 0x4E00 to 0x9FA5, so Chinese punctuation and ideographs
        /// outside that range fail.
        /// </summary>
        private bool JudgeAllIsChinese(string str)
        {
            foreach (char item in str)
            {
                if (item < 0x4E00 || item > 0x9FA5)
                {
                    return false;
                }
            }
            return true;
        }
        private bool JudgeAllIsUpper(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(str[i])
                 != UnicodeCategory.UppercaseLetter)
                    return false;
            }
            return true;
        }
        private bool judgeAllIsLower(string str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(str[i])
                 != UnicodeCategory.LowercaseLetter)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// The regex returns the first punctuation character anywhere in str, one character only,
        /// or "" if there is none; JudgeXY calls it only when str starts with punctuation, so runs
        /// of punctuation are taken one character per step.
        /// </summary>
        private string GetPunctuationPart(string str)
        {
            Regex regex = new Regex("[\\p{P}]");
            return regex.Match(str).Value;
        }
        private double GetNumber(string str)
        {
            double number = 0;
            double doubleData;
            if (double.TryParse(str, out doubleData))
            {
                number = doubleData;
            }
            else
            {
                int intData;
                if (int.TryParse(str, out intData))
                {
                    number = intData;
                }
            }
            return number;
        }
        private string GetNonNumericPart(string str)
        {
            int index = 0;
            while (index < str.Length && !char.IsDigit(str[index])) { index++; }
            return str.Substring(0, index);
        }
        /// <summary>
        /// Leading spaces form a blank run, and two blank runs of any length tie, so " x" and "  x"
        /// compare equal.
        /// </summary>
        private string GetEmptyPart(string str)
        {
            int index = 0;
            while (index < str.Length && str[index] == ' ') { index++; }
            return str.Substring(0, index);
        }
        private string GetUpPart(string str)
        {
            int index = 0;
            while (index < str.Length && char.IsUpper(str[index])) { index++; }
            return str.Substring(0, index);
        }
        private string GetLowerPart(string str)
        {
            int index = 0;
            while (index < str.Length && char.IsLower(str[index])) { index++; }
            return str.Substring(0, index);
        }
        private string GetSymbolPart(string str)
        {
            int index = 0;
            while (index < str.Length && char.IsSymbol(str[index])) { index++; }
            return str.Substring(0, index);
        }
        /// <summary>
        /// char.IsDigit takes no sign, point or exponent, so within a mixed string "v1.5" is
        /// compared as 1, then ".", then 5.
        /// </summary>
        private string GetNumericPart(string str)
        {
            int index = 0;
            while (index < str.Length && char.IsDigit(str[index])) { index++; }
            return str.Substring(0, index);
        }
        private string GetChinesePart(string str)
        {
            int index = 0;
            while (index < str.Length && (str[index] >= 0x4E00 && str[index] <= 0x9FA5)) { index++; }
            return str.Substring(0, index);
        }
        private string GetRomanNumeralPart(string str)
        {
            // Each numeral of the leading run becomes its decimal text, concatenated, so "ⅫⅠ"
            // gives "121".
            return RomanNumeralToStr(GetRomanNumeralRun(str));//此时数值大小判定应该以对应的阿拉伯数字
        }
        private string GetRomanNumeralRun(string str)
        {
            int index = 0;
            while (index < str.Length && IsRomanNumeral(str[index].ToString())) { index++; }
            return str.Substring(0, index);
        }
        /// <summary>
        /// Accepts the uppercase U+2160–216F, lowercase U+2170–2179 and U+2180–2182 ranges. An
        /// empty string returns true but is caught earlier as blank.
        /// </summary>
        private bool IsRomanNumeral(string str)//判定字符串为罗马数字
        {
            foreach (char ch in str) 
            {
                if (ch < 0x2160 || ch > 0X216F)
                {
                    if (ch < 0X2170 || ch > 0X2179)
                    {
                        if (ch < 0X2180 || ch > 0x2182)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

    }
}

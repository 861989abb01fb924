/*
 * Orders strings the way a person reads them rather than purely by character codes. Nulls and
 * empty strings are settled first. Next the whole strings are tried as currency amounts and then
 * as doubles. If both attempts fail, the two strings are walked side by side: wherever both hold a
 * number at the same position, the numeric runs compare by value as int, BigInteger, double or a
 * dotted IntegerList, and other characters use the configured StringComparison. Culture symbols
 * come from CultureInfo.CurrentUICulture. The nested IntegerList calls back into the outer
 * SmartCompare to compare its parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;

namespace LormeNix.BuilderProducts.Common
{
    public sealed class IntelligentStringComparer : IComparer<string>, System.Collections.IComparer
    {
        /// <summary>
        /// Governs single-character and run comparisons and the matching of separators. The
        /// parameterless constructor uses CurrentCulture.
        /// </summary>
        private readonly StringComparison _stringComparison;

        public IntelligentStringComparer()
            : this(StringComparison.CurrentCulture)
        {
        }

        public IntelligentStringComparer(StringComparison comparisonType)
        {
            _stringComparison = comparisonType;
        }

        public int Compare(string x, string y)
        {
            int result;
            if (IsEitherNull(x, y, out result))
            {
                return result;
            }

            return DoCompare(x, y, _stringComparison);
        }

        /// <summary>
        /// Objects are compared by their ToString text once the null checks pass.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result;
            if (IsEitherNull(x, y, out result))
            {
                return result;
            }

            return DoCompare(x.ToString(), y.ToString(), _stringComparison);
        }

        private int DoCompare(string x, string y, StringComparison stringComparison)
        {
            // Empty strings sort before every non-empty string and are equal to each other.
            if (x == string.Empty)
            {
                return (y == string.Empty ? 0 : -1);
            }

            if (y == string.Empty)
            {
                return 1;
            }

            if (x == y)
            {
                return 0;
            }

            var result = 0;

            decimal xCurrencyValue;
            decimal yCurrencyValue;
            // Two amounts compare by decimal value. If only one side is currency, it is rewritten
            // as its bare decimal text. With $ as the symbol, "$5" against "10" becomes "5"
            // against "10", and the double step gives -1.
            if (TryParseCurrency(x, out xCurrencyValue))
            {
                if (TryParseCurrency(y, out yCurrencyValue))
                {
                    return xCurrencyValue.CompareTo(yCurrencyValue);
                }

                x = xCurrencyValue.ToString();
            }
            else if (TryParseCurrency(y, out yCurrencyValue))
            {
                y = yCurrencyValue.ToString();
            }

            double xDoubleValue;
            double yDoubleValue;
            // When both whole strings are numeric, such as "9" and "10.5", they compare as numbers
            // and give -1, where a character comparison would give 1.
            if (double.TryParse(x, out xDoubleValue) && double.TryParse(y, out yDoubleValue))
            {
                return xDoubleValue.CompareTo(yDoubleValue);
            }

            // Both strings share one index, so numbers are compared only when they start at the
            // same position in each. For example, "file9" and "file10" both reach a digit at index
            // 4.
            var minLength = Math.Min(x.Length, y.Length);
            for (var index = 0; index < minLength; index++)
            {
                if (IsNumeric(x, index, stringComparison) && IsNumeric(y, index, stringComparison))
                {
                    var xChunk = ExtractNumericString(x, index, stringComparison);
                    var yChunk = ExtractNumericString(y, index, stringComparison);

                    // Numeric runs compare by value: "10" and "9" parse to int 10 and 9, so
                    // "file10" sorts after "file9". Runs that fail to parse, or have equal value
                    // such as "01" and "1", go on to a text comparison of the runs.
                    if (TryCompareNumericStrings(xChunk, yChunk, out result) && result != 0)
                    {
                        return result;
                    }

                    result = string.Compare(xChunk, yChunk, stringComparison);
                    if (result != 0)
                    {
                        return result;
                    }

                    // Reaching this line means the runs compared equal as text, and the loop
                    // increment then lands just after x's run.
                    index += xChunk.Length - 1;
                }
                else
                {
                    // At any position where either side is not numeric, only that one character is
                    // compared.
                    result = string.Compare(x, index, y, index, 1, stringComparison);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            // When every compared position is equal, the shorter string comes first.
            return x.Length.CompareTo(y.Length);
        }

        /// <summary>
        /// Returns true when a null settles the order, with null sorting before any value and two
        /// nulls equal. Otherwise result is 0 and the caller continues.
        /// </summary>
        private bool IsEitherNull(object x, object y, out int result)
        {
            if (x == null)
            {
                result = (y == null ? 0 : -1);
            }
            else if (y == null)
            {
                result = 1;
            }
            else
            {
                result = 0;
                return false;
            }

            return true;
        }

        private static readonly char[] _digits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        /// <summary>
        /// Accepts a number with exactly one currency symbol, placed before or after the digits. A
        /// minus sign or parentheses mark a negative, but not both. With $ and en-US separators,
        /// "($1,234.50)" yields -1234.50, while "5", "$5$" and "(-$5)" return false. Only ASCII
        /// digits bound the number.
        /// </summary>
        private bool TryParseCurrency(string str, out decimal value)
        {
            value = 0.0m;

            var startNumber = str.IndexOfAny(_digits);
            var endNumber = str.LastIndexOfAny(_digits);

            if ((startNumber < 0) || (endNumber < 0))
            {
                return false;
            }

            endNumber++;

            var hasCurrency = false;
            var hasParen = false;
            var hasNegative = false;

            if (startNumber > 0)
            {
                var startStr = str.Substring(0, startNumber);

                hasCurrency = startStr.Contains(CultureInfo.CurrentUICulture.NumberFormat.CurrencySymbol);
                hasParen = startStr.Contains("(");
                hasNegative = startStr.Contains(CultureInfo.CurrentUICulture.NumberFormat.NegativeSign);
            }

            if (endNumber < str.Length)
            {
                var endStr = str.Substring(endNumber);

                // Trailing text is allowed only when the symbol sits on exactly one side. A
                // closing parenthesis there must pair with an opening one in the prefix.
                if (endStr.Contains(CultureInfo.CurrentUICulture.NumberFormat.CurrencySymbol))
                {
                    if (hasCurrency)
                    {
                        return false;
                    }

                    hasCurrency = true;
                }
                else if (!hasCurrency)
                {
                    return false;
                }

                if (endStr.Contains(")"))
                {
                    if (!hasParen)
                    {
                        return false;
                    }
                }
                else if (hasParen)
                {
                    return false;
                }
            }

            if (!hasCurrency || (hasParen && hasNegative))
            {
                return false;
            }

            var numberStr = str.Substring(startNumber, endNumber - startNumber);

            // Currency separators are mapped to plain number separators so that decimal.TryParse,
            // running in the thread's current culture, can read the digit span. A span such as "1
            // and 2" makes the parse fail.
            numberStr = numberStr.Replace(CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator, CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator);
            numberStr = numberStr.Replace(CultureInfo.CurrentUICulture.NumberFormat.CurrencyGroupSeparator, string.Empty);

            if (!decimal.TryParse(numberStr, out value))
            {
                return false;
            }

            if (hasParen || hasNegative)
            {
                value = -value;
            }

            return true;
        }

        /// <summary>
        /// A position starts a number if it holds a digit, or if it holds the decimal separator
        /// directly followed by a digit. So ".5" counts, but a lone "." does not.
        /// </summary>
        private bool IsNumeric(string str, int i, StringComparison stringComparison)
        {
            if (char.IsDigit(str, i))
            {
                return true;
            }

            var decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            var nextIndex = i + 1;
            return ((string.Compare(str, i, decimalSeparator, 0, decimalSeparator.Length, stringComparison) == 0) && (nextIndex < str.Length) && char.IsDigit(str, nextIndex));
        }

        /// <summary>
        /// Inside a run, group separators also continue it, so "1,234" stays a single run.
        /// </summary>
        private bool IsContinuationOfNumericSequence(string str, int i, StringComparison stringComparison)
        {
            return (IsNumeric(str, i, stringComparison) || (string.Compare(str, i, CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator, 0, CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator.Length, stringComparison) == 0));
        }

        /// <summary>
        /// Returns the run from start through its last digit and leaves out any trailing separator,
        /// so "1,234," gives "1,234".
        /// </summary>
        private string ExtractNumericString(string str, int start, StringComparison stringComparison)
        {
            int endIndex = char.IsDigit(str, start) ? start + 1 : start;

            for (int i = start + 1; (i < str.Length) && IsContinuationOfNumericSequence(str, i, stringComparison); i++)
            {
                if (char.IsDigit(str, i))
                {
                    endIndex = i + 1;
                }
            }

            return (str.Substring(start, endIndex - start));
        }

        private bool TryCompareNumericStrings(string x, string y, out int result)
        {
            IComparable xValue;
            IComparable yValue;
            if (TryExtractComparable(x, out xValue) && TryExtractComparable(y, out yValue))
            {
                result = SmartCompare(xValue, yValue);

                return true;
            }

            result = 0;

            return false;
        }

        /// <summary>
        /// Group separators are removed, and the count of remaining decimal separators picks the
        /// type. None gives an int, or a BigInteger beyond the int range. One gives a double. More
        /// give an IntegerList, so "1.2.10" becomes [1, 2, 10] and sorts after "1.2.9". Returns
        /// false when the string is empty or an int, BigInteger or double parse fails.
        /// </summary>
        private bool TryExtractComparable(string str, out IComparable result)
        {
            if (string.IsNullOrEmpty(str))
            {
                result = null;
            }
            else
            {
                var groupedString = str.Replace(CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator, string.Empty);

                var numDecimals = groupedString.Count(c => c.ToString() == CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator);
                switch (numDecimals)
                {
                    case 0:
                        int intVal;
                        if (int.TryParse(groupedString, out intVal))
                        {
                            result = intVal;
                        }
                        else
                        {
                            BigInteger bigIntVal;
                            result = (BigInteger.TryParse(groupedString, out bigIntVal) ? (IComparable)bigIntVal : null);
                        }
                        break;
                    case 1:
                        double doubleVal;
                        result = (double.TryParse(groupedString, out doubleVal) ? (IComparable)doubleVal : null);
                        break;
                    default:
                        result = new IntegerList(groupedString.Split(new[] { CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator }, StringSplitOptions.None), this);
                        break;
                }
            }

            return (result != null);
        }

        /// <summary>
        /// Values of the same type use CompareTo. Mixed int, double and BigInteger values go
        /// through the Compare overloads below, and the result is negated whenever the overload's
        /// first argument is y, so the sign still reflects x against y. For "1.2.3" against "2.5",
        /// the list's first part 1 meets 2.5 and the result is -1.
        /// </summary>
        private int SmartCompare(IComparable x, object y)
        {
            //Allow non-list objects of different integral types to compare.
            if (x.GetType() == y.GetType())
            {
                return x.CompareTo(y);
            }


            if (x is int)
            {
                if (y is double)
                {
                    return -Compare((double)y, (int)x);
                }

                if (y is BigInteger)
                {
                    return -Compare((BigInteger)y, (int)x);
                }
            }
            else if (x is double)
            {
                if (y is int)
                {
                    return Compare((double)x, (int)y);
                }

                if (y is BigInteger)
                {
                    return Compare((double)x, (BigInteger)y);
                }
            }
            else if (x is BigInteger)
            {
                if (y is int)
                {
                    return Compare((BigInteger)x, (int)y);
                }

                if (y is double)
                {
                    return -Compare((double)y, (BigInteger)x);
                }
            }

            if (y is IntegerList)
            {
                //IntegerList knows how to compare itself against general numeric types.
                return -((IntegerList)y).CompareTo((object)x);
            }

            // Remaining pairs, including an IntegerList on the left, fall through to x's own
            // CompareTo.
            return x.CompareTo(y);
        }

        /// <summary>
        /// Fractional parts smaller than this count as zero, so 3.00000001 equals the int 3.
        /// </summary>
        private static readonly double _epsilon = 0.0000001;

        /// <summary>
        /// Compares the truncated integer part first, then the sign of the fraction: 5.3 against 5
        /// gives 1, and -5.3 against -5 gives -1. Casting NaN or infinity to BigInteger throws
        /// OverflowException.
        /// </summary>
        private int Compare(double doubleVal, BigInteger bigIntVal)
        {
            var doubleAsBigInt = (BigInteger)doubleVal;
            if (doubleAsBigInt > bigIntVal)
            {
                return 1;
            }

            if (doubleAsBigInt < bigIntVal)
            {
                return -1;
            }

            var diff = doubleVal - Math.Truncate(doubleVal);
            if (Math.Abs(diff) >= _epsilon)
            {
                return Math.Sign(diff);
            }

            return 0;
        }

        /// <summary>
        /// Follows the same rule as the BigInteger overload, with Math.Truncate giving the integer
        /// part.
        /// </summary>
        private int Compare(double doubleVal, int intVal)
        {
            var doubleAsInt = Math.Truncate(doubleVal);
            if (doubleAsInt > intVal)
            {
                return 1;
            }

            if (doubleAsInt < intVal)
            {
                return -1;
            }

            var diff = doubleVal - Math.Truncate(doubleVal);
            if (Math.Abs(diff) >= _epsilon)
            {
                return Math.Sign(diff);
            }

            return 0;
        }

        private int Compare(BigInteger bigIntVal, int intVal)
        {
            return bigIntVal.CompareTo((BigInteger)intVal);
        }

        // IComparable that can be used to compare a list of integers. This is for 1.2.3 numbers.
        private class IntegerList : IComparable, IComparable<IntegerList>
        {
            /// <summary>
            /// Holds one entry per dotted segment: an int, a BigInteger when the segment is too
            /// large for int, or null when it does not parse, such as the empty first segment of
            /// ".5.6".
            /// </summary>
            private readonly IComparable[] _innerList;
            private readonly IntelligentStringComparer _intelligentStringComparer;

            public IntegerList(string[] array, IntelligentStringComparer intelligentStringComparer)
            {
                if ((array == null) || (intelligentStringComparer == null))
                {
                    throw new ArgumentNullException();
                }

                _intelligentStringComparer = intelligentStringComparer;

                _innerList = new IComparable[array.Length];
                for (int index = 0; index < _innerList.Length; index++)
                {
                    int intVal;
                    if (int.TryParse(array[index], out intVal))
                    {
                        _innerList[index] = intVal;
                    }
                    else
                    {
                        BigInteger bigIntVal;
                        _innerList[index] = (BigInteger.TryParse(array[index], out bigIntVal) ? (IComparable)bigIntVal : null);
                    }
                }
            }

            /// <summary>
            /// Against a value that is not a list, only the first segment is compared. A missing or
            /// null first segment sorts before any non-null value.
            /// </summary>
            public int CompareTo(object obj)
            {
                var other = obj as IntegerList;
                if (other != null)
                {
                    return CompareTo(other);
                }

                if ((_innerList.Length == 0) || (_innerList[0] == null))
                {
                    return (obj == null ? 0 : -1);
                }

                if (obj == null)
                {
                    return 1;
                }

                return _intelligentStringComparer.SmartCompare(_innerList[0], obj);
            }

            /// <summary>
            /// Compares segment by segment, with null before non-null and two nulls equal. If all
            /// shared segments match, the list with fewer segments comes first.
            /// </summary>
            public int CompareTo(IntegerList other)
            {
                var minLength = Math.Min(_innerList.Length, other._innerList.Length);
                for (var index = 0; index < minLength; index++)
                {
                    if (_innerList[index] == null)
                    {
                        if (other._innerList[index] != null)
                        {
                            return -1;
                        }
                    }
                    else if (other._innerList[index] == null)
                    {
                        return 1;
                    }
                    else
                    {
                        int result = _intelligentStringComparer.SmartCompare(_innerList[index], other._innerList[index]);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }

                return _innerList.Length.CompareTo(other._innerList.Length);
            }
        }
    }
}

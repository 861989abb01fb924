using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Common.Units {
    /// <summary>
    /// Lengths are held internally in inches. FIF and FID are display formats only and are mapped
    /// onto feet or inches before any arithmetic.
    /// </summary>
    public sealed class LengthCalculator : UnitCalculator {
        public override int DefaultInputUnitIndex {
            get {
                return (int)LengthUnit.Inches;
            }
        }

        public override int DefaultDisplayUnitIndex {
            get {
                return (int)LengthUnit.FIF;
            }
        }

        public override string[] UnitDisplayNames {
            get {
                return Length_Unit_Display_Names;
            }
        }

        /// <summary>
        /// Factors are units per meter, so every conversion goes through meters: 12 inches to feet
        /// is 12 / 39.37 * 3.2808, about 1.
        /// </summary>
        public override decimal ConvertUnit(decimal val, int indexFrom, int indexTo) {
            LengthUnit unitFrom = (LengthUnit)indexFrom;
            LengthUnit unitTo = (LengthUnit)indexTo;

            // Remapping the source first means an FIF or FID input value is read as decimal feet.
            if (unitFrom == LengthUnit.FIF) {
                // Special inch converter function required to convert
                // to actual units. FIF Notation is strictly a display format.
                unitFrom = LengthUnit.Feet;
            }
            else if (unitFrom == LengthUnit.FID) {
                // Special ft formater required to display value
                // Treat as 'Feet' at its core. FID is a display format only.
                unitFrom = LengthUnit.Feet;
            }

            // FIF returns inches, the internal unit FormatFIFValue expects. FID converts to feet
            // and multiplies by its factor 12, so it also returns inches, which FormatFIDValue
            // splits back into feet: 1 m gives 3.2808 ft, returned as 39.37.
            if (unitTo == LengthUnit.FIF) {
                // Convert to inches and allow display unit calculator to do the real work
                // FIF Notation is strictly a display format.
                return unitFrom != LengthUnit.Inches ? (val / Unit_Conversion_Factors[(int)unitFrom]) * Unit_Conversion_Factors[(int)LengthUnit.Inches] : val;
            }
            else if (unitTo == LengthUnit.FID) {
                // Convert to feet and allow display unit calculator to do its work
                // FID Notation is strictly a display format.
                return (unitFrom != LengthUnit.Feet ? (val / Unit_Conversion_Factors[(int)unitFrom]) * Unit_Conversion_Factors[(int)LengthUnit.Feet] : val) * Unit_Conversion_Factors[indexTo];
            }
            else {
                // valueInM / {number of m in ___} * {number of ___ in 1 m}
                // B = A * (A / M) * (M / B)
                return unitFrom != unitTo ? (val / Unit_Conversion_Factors[(int)unitFrom]) * Unit_Conversion_Factors[indexTo] : val;
            }
        }

        // Parses the display string that has been input by the user.  Verifies that the
        // display string conforms to expectations, sets label to the value of the found
        // unit, and returns the present value associated with the input display string.
        public override string ParseUnitDisplayString(string numberIn, ref string label) {
            // An empty measurement box must not stop the application from working properly.
            if (numberIn != null && numberIn != string.Empty) {
                // Reached only for a non-empty entry, and label must not be null here. An empty
                // return means the entry was not accepted.
                char[] numArray = numberIn.ToCharArray();
                int cntDblQuote = 0;
                int cntSngQuote = 0;
                int cntFwdSlash = 0;
                int cntPeriod = 0;
                int cntSpace = 0;
                int cntNonFraction = 0;
                int cntHyphen = 0;
                int cntPlus = 0;
                bool negative = false;
                bool positiveIndicated = false;

                // A sign counts only as the first character. The flags let later checks allow a
                // hyphen or plus only when the entry began with one.
                if (numArray.Length> 0 && numArray[0] == '-') {
                    negative = true;
                }

                if (numArray.Length > 0 && numArray[0] == '+') {
                    positiveIndicated = true;
                }

                foreach (char c in numArray) {
                    if (c == '"') {
                        ++cntDblQuote;
                    }

                    if (c == '\'') {
                        ++cntSngQuote;
                    }

                    if (c == '/') {
                        ++cntFwdSlash;
                    }

                    if (c == '.') {
                        ++cntPeriod;
                    }

                    if (c == ' ') {
                        ++cntSpace;
                    }

                    if (c == '-') {
                        ++cntHyphen;
                    }

                    if (c == '+') {
                        ++cntPlus;
                    }

                    // Every character is tallied above before this check. Digits skip the class
                    // test, and anything other than a digit, quote, slash, period, sign or space
                    // counts as non-numeric.
                    if (c > '/' && c < ':') {
                        continue;
                    }

                    switch (c) {
                        case '"':
                            continue;
                        case '\'':
                            continue;
                        case '/':
                            continue;
                        default:
                            if (c != '.' && c != '-' && c != '+' && c != ' ') {
                                ++cntNonFraction;
                            }

                            continue;
                    }
                }

                // Slashes in the label itself are tolerated next to a period. Any further slash
                // combined with a period rejects the entry, as with 1.5/2.
                char[] unitLabelCharArr = label.ToCharArray();
                int unitLabelCnt = 0;
                foreach (char c in unitLabelCharArr) {
                    if (c == '/') {
                        ++unitLabelCnt;
                    }
                }

                // Discard an entry that combines a period with more forward slashes than the unit label holds.
                // This means that someone entered an erroneous character value into the display string.

                // Defect fix EXC-12792, edge case check to disallow multiple forward slashes and periods in display string.
                if (cntPeriod > 0 && cntFwdSlash > unitLabelCnt) {
                    return string.Empty;
                }

                // Defect fix EXC-12792, edge case check to disallow use of these unit label chars and
                // the double and single quote used in this function as CalcUnitFromLabel only checks last
                // label to determine which unit to use when converting the string.
                if ((cntPeriod > 1 || cntFwdSlash > 1) || (cntDblQuote > 1 || cntSngQuote > 1)) {
                    return string.Empty;
                }

                // Discard an entry that has non-numeric characters in it and does not have a label.
                // Such an entry would require us to create an arbitrary label for the value
                // the user has entered and this is just a bad idea.
                if (cntNonFraction > 0 && label.Length == 0) {
                    return string.Empty;
                }

                // Remove the unit label from the display string and return the display string
                // for further processing.  If there were spaces in the string or that that presence of the
                // single or dbl quote is not in the string, they will be removed when the restod of the
                // display string data is processed in the ProcessFormattedDistance function.
                if (label == "\"" && cntSngQuote == 0 && (cntFwdSlash == 0 && cntSpace == 0) && numberIn.EndsWith(label)) {
                    // The counts above leave at most one trailing inch mark, so TrimEnd strips
                    // just that. The label is kept, so 12" returns 12 and is read as inches.
                    numberIn = numberIn.TrimEnd(label.ToCharArray());
                    return numberIn;
                }

                // Remove the unit label from the display string and return the display string
                // for further processing.  If there were spaces in the string or that that presence of the
                // single or dbl quote is not in the string, they will be removed when the restod of the
                // display string data is processed in the ProcessFormattedDistance function.
                if (label == "'" && cntDblQuote == 0 && cntFwdSlash == 0 && cntSpace == 0 && numberIn.EndsWith(label)) {
                    // The same applies to the feet mark: 5' returns 5 and the label stays as the
                    // feet mark.
                    numberIn = numberIn.TrimEnd(label.ToCharArray());
                    return numberIn;
                }

                // If there is'nt a label, look for a decimal string in the string and simply return it
                // if it is found.
                if (cntPeriod == 1 && cntSngQuote == 0 && cntDblQuote == 0 && cntFwdSlash == 0 && cntSpace == 0) {
                    // A plain decimal such as 3.25 is returned unchanged with the label untouched,
                    // so it is read in the label's unit.
                    return numberIn;
                }

                // Everything left is a mixed feet, inches or fraction entry, which is converted to
                // decimal feet.
                return ProcessFormattedDistance(numberIn, cntSpace, cntHyphen, cntPlus, ref label, negative, positiveIndicated);
            }

            return string.Empty;
        }

        /// <summary>
        /// Turns a feet, inches or fraction entry into a decimal-feet string and sets label to the
        /// feet mark. Any exception during scanning, parsing or conversion yields an empty string.
        /// </summary>
        private string ProcessFormattedDistance(string numberIn, int spaceCnt, int hyphenCnt, int plusCnt, ref string label, bool negative, bool positiveIndicated) {
            try {
                int dblQuoteIdx = numberIn.IndexOf("\"");
                int sngQuoteIdx = numberIn.IndexOf("'");
                int fwdSlashIdx = numberIn.IndexOf("/");
                int periodIdx = numberIn.IndexOf(".");
                int firstSpaceIdx = numberIn.IndexOf(" ");

                // A dbl quote appeared before a feet quote.  This would mean that
                // somthing was amiss.
                if (sngQuoteIdx > dblQuoteIdx && dblQuoteIdx != -1) {
                    return string.Empty;
                }

                // A feet quote appeared after the location of a forward slash.  This
                // would mean that something were amiss.
                if (sngQuoteIdx > fwdSlashIdx && fwdSlashIdx != -1) {
                    return string.Empty;
                }

                // A dbl quote appeared before the location of a forward slash.  This
                // could mean somthing was amiss.
                if (fwdSlashIdx > dblQuoteIdx && dblQuoteIdx != -1) {
                    return string.Empty;
                }

                // A forward slash appeared in the first character of the numeric portion
                // of the string.
                if (fwdSlashIdx == 0) {
                    return string.Empty;
                }

                // A single or dbl quote appeared in the first character of the numeric
                // portion of the string.
                if (sngQuoteIdx == 0) {
                    return string.Empty;
                }

                if (dblQuoteIdx == 0) {
                    return string.Empty;
                }

                char[] chrArr = null;

                // { single and / }, {spc and / }, {dbl and / } => fractional representation
                if (fwdSlashIdx != -1) {
                    // Reject a hyphen or plus unless the entry began with that sign. The leading
                    // sign is collected as part of the first number.
                    if (!negative && hyphenCnt > 0) {
                        return string.Empty;
                    }

                    if (!positiveIndicated && plusCnt > 0) {
                        return string.Empty;
                    }

                    // Fractional representation
                    string strNumerator = string.Empty;
                    string strDenominator = string.Empty;
                    string strFeet = string.Empty;
                    string strInches = string.Empty;
                    decimal decNumeratorValue = new decimal();
                    decimal decDenominatorValue = new decimal();
                    decimal decInchesValue = new decimal();
                    decimal decFeetValue = new decimal();

                    bool hasSlash = false;
                    bool hasSpace = false;
                    bool hasFraction = false;

                    // '{//64}
                    if (numberIn.EndsWith("\"")) {
                        numberIn = numberIn.TrimEnd(new char[] { '"' } );
                    }

                    // Collect characters and put them into the appropriate strings pending
                    // conversion to decimal representation.
                    chrArr = numberIn.ToCharArray();
                    // Characters go into feet until the first space or feet mark, then into
                    // inches, then into the numerator after a later space, then into the
                    // denominator after the slash. 5' 3 1/2 gives 5 + 3/12 + 0.5/12, about 5.2917
                    // ft.
                    for (int i = 0; i < chrArr.Length; ++i) {
                        if (!hasSpace) {
                            if (chrArr[i] == ' ' || chrArr[i] == '\'') {
                                hasSpace = true;
                                i++;
                                // Skips the run of spaces after the separator. An index past the
                                // end throws, and the catch returns an empty string.
                                while (chrArr[i] == ' ') {
                                    i++;
                                }
                            }
                        }

                        if (!hasFraction && chrArr[i] == ' ') {
                            hasFraction = true;
                            if (!hasSpace) {
                                strInches = strFeet;
                                strFeet = string.Empty;
                            }

                            i++;
                        }

                        if (chrArr[i] == '/') {
                            hasSlash = true;
                            if (!hasFraction) {
                                if (hasSpace) {
                                    // With a feet mark, digits before the slash are the numerator
                                    // and inches become 0, so 5' 1/2 is 5 ft 1/2 in.
                                    if (sngQuoteIdx != -1) {
                                        strNumerator = strInches;
                                        strInches = "0";
                                        hasFraction = true;
                                    }
                                    else {
                                        // Without a feet mark the first number was inches, not
                                        // feet: 3 1/2 is 0 ft 3 1/2 in, about 0.2917 ft.
                                        strNumerator = strInches;
                                        strInches = strFeet;
                                        strFeet = string.Empty;
                                        hasFraction = true;
                                    }
                                }
                                else {
                                    // A bare fraction is inches: 1/2 is 0.5 in, and 0.5/12 is
                                    // about 0.0417 ft.
                                    strNumerator = strFeet;
                                    strFeet = string.Empty;
                                    strInches = string.Empty;
                                    hasSpace = true;
                                    hasFraction = true;
                                }
                            }

                            i++;
                        }

                        if (!hasSpace && !hasFraction && !hasSlash) {
                            strFeet += chrArr[i].ToString();
                        }
                        else if (hasSpace && !hasFraction && !hasSlash) {
                            strInches += chrArr[i].ToString();
                        }
                        else if ((hasSpace & hasFraction) != false && !hasSlash) {
                            strNumerator += chrArr[i].ToString();
                        }
                        else {
                            strDenominator += chrArr[i].ToString();
                        }
                    }

                    // Convert strings to decimal representation.
                    if (strFeet != string.Empty) {
                        decFeetValue = decimal.Parse(strFeet);
                    }

                    if (strInches != string.Empty) {
                        decInchesValue = decimal.Parse(strInches);
                    }

                    if (strNumerator != string.Empty) {
                        decNumeratorValue = decimal.Parse(strNumerator);
                    }

                    if (strDenominator != string.Empty) {
                        decDenominatorValue = decimal.Parse(strDenominator);
                    }

                    // Set the label to what is should be.
                    string feetString = "{0:F6}";
                    // The result is in decimal feet, hence the feet label.
                    label = "'";

                    // Return a string that represents the decimal string that represents
                    // the 'mixed number' from the display representaion that was given
                    // to be parsed..
                    return string.Format(feetString, ConvertToDecimalFeet(decFeetValue, decInchesValue, decNumeratorValue, decDenominatorValue, negative));
                }

                // Decimal inches after a space with no quote marks: 5 3.25 gives 5 + 3.25/12,
                // about 5.2708 ft. Without a space, such an entry ends at the empty return below.
                if ((periodIdx != -1 && dblQuoteIdx == -1) && sngQuoteIdx == -1) {
                    if (numberIn.EndsWith("\"") || (spaceCnt > 0)) {
                        // pin{ '.29 "} 
                        numberIn = numberIn.TrimEnd(new char[] { '"' });
                        label = string.Empty;
                        chrArr = numberIn.ToCharArray();

                        bool hasDecimal = false;
                        bool hasSpace = false;
                        string strFeet = string.Empty;
                        string strInches = string.Empty;
                        string strSixteenths = string.Empty;
                        decimal decFeetValue = (decimal)0.0;
                        decimal decInchesValue = (decimal)0.0;
                        decimal decSixteenthValue = (decimal)0.0;

                        for (int i = 0; i < chrArr.Length; ++i) {
                            if (chrArr[i] == ' ' || chrArr[i] == '\'') {
                                hasSpace = true;
                                ++i;
                            }

                            // strSixteenths collects the period and the digits after it, so it
                            // holds the fractional part of the inches. With no space before the
                            // period, the digits so far were inches, not feet.
                            if (chrArr[i] == '.') {
                                hasDecimal = true;
                                if (!hasSpace) {
                                    strInches = strFeet;
                                    strFeet = string.Empty;
                                }
                            }

                            if (!hasSpace && !hasDecimal) {
                                strFeet += chrArr[i].ToString();
                            } else if (hasSpace && !hasDecimal) {
                                while (chrArr[i] == ' ') {
                                    i++;
                                }
                                strInches += chrArr[i].ToString();
                            } else {
                                strSixteenths += chrArr[i].ToString();
                            }
                        }

                        // Convert to decimal
                        if (strFeet != string.Empty) {
                            decFeetValue = decimal.Parse(strFeet);
                        }

                        if (strInches != string.Empty) {
                            decInchesValue = decimal.Parse(strInches);
                        }

                        if (strSixteenths != string.Empty) {
                            decSixteenthValue = decimal.Parse(strSixteenths);
                        }

                        string feetString = "{0:F6}";
                        label = "'";

                        return string.Format(feetString, ConvertToDecimalFeet(decFeetValue, decInchesValue, decSixteenthValue, negative));
                    }

                    return string.Empty;
                }

                // { dbl and spc} , { sng and dbl } , { spc and dbl }, {dbl only} => 
                // foot|feet|inches representation
                if (dblQuoteIdx != -1 || sngQuoteIdx != -1 || firstSpaceIdx != -1) {
                    if (!negative && hyphenCnt > 0) {
                        return string.Empty;
                    }

                    if (!positiveIndicated && plusCnt > 0) {
                        return string.Empty;
                    }

                    // F[f'][sp]I[I/[NN/DD]sp]["] OR F[f'][sp]I['] OR I["]
                    decimal decFeet = (decimal)0.0;
                    decimal decInches = (decimal)0.0;
                    string virtStrFeet = string.Empty;
                    string virtStrInches = string.Empty;

                    // '{//64"}
                    if (numberIn.EndsWith("\"")) {
                        numberIn = numberIn.TrimEnd(new char[] { '"' });
                    }

                    //F[f'][sp]I[I/[NN/DD]sp]["] OR F[f'][sp]I[']
                    // Get feet and inches values. The space between the feet and the inches portion of the string
                    // can also be a separator between the inches portion and a fractional portion of the inches portion
                    // of the input string.
                    if (sngQuoteIdx != -1 || spaceCnt != 0) {
                        chrArr = numberIn.ToCharArray();
                        bool hasSpace = false;
                        for (int i = 0; i < numberIn.Length; ++i) {
                            if (chrArr[i] == '\'' || chrArr[i] == ' ') {
                                hasSpace = true;
                                ++i;

                                // Skips spaces and inch marks after the separator but stops at the
                                // last character, so the final character always lands in inches.
                                while (i < numberIn.Length - 1) {
                                    if (chrArr[i] != ' ' && chrArr[i] != '"') {
                                        break;
                                    }

                                    ++i;
                                }
                            }

                            if (!hasSpace) {
                                virtStrFeet += chrArr[i].ToString();
                            }
                            else {
                                virtStrInches += chrArr[i].ToString();
                            }
                        }

                        label = "'";

                        if (virtStrFeet.Length > 0) {
                            decFeet = decimal.Parse(virtStrFeet);
                        }

                        if (virtStrInches.Length > 0) {
                            decInches = decimal.Parse(virtStrInches);
                        }
                    }
                    else {
                        label = "'";
                        // With no feet mark and no space, the whole entry is inches.
                        decInches = decimal.Parse(numberIn);
                    }

                    return $"{ConvertToDecimalFeet(decFeet, decInches, decimal.Zero, negative):F6}";
                }

                // Only entries without quotes, spaces, slash or period reach here, such as 12.
                // Trailing label characters are removed and label is kept, so the value stays in
                // the label's unit.
                return numberIn.Replace(" ", string.Empty).TrimEnd(label.ToCharArray());
            }
            catch (Exception) {
                return string.Empty;
            }
        }

        /// <summary>
        /// The first nonzero part was parsed with the leading minus, so it is flipped back before
        /// summing and the total is negated once: -5' 6 gives 5 + 0.5, returned as -5.5.
        /// </summary>
        private string ConvertToDecimalFeet(decimal feet, decimal inches, decimal sxth, bool negative) {
            decimal retvalue = decimal.Zero;
            decimal realInches = inches / 12;
            decimal realSixteenths = sxth / 12;

            if (negative) {
                if (feet != Decimal.Zero) {
                    feet *= decimal.MinusOne;
                }
                else if (inches != decimal.Zero) {
                    realInches *= decimal.MinusOne;
                }
                else {
                    realSixteenths *= decimal.MinusOne;
                }
            }

            retvalue = feet + realInches + realSixteenths;

            if (negative) {
                retvalue *= -1;
            }

            return retvalue.ToString();
        }

        private string ConvertToDecimalFeet(decimal feet, decimal inches, decimal numerator, decimal denominator, bool negative) {
            decimal retvalue = decimal.Zero;
            decimal realInches = inches / 12;
            // A zero or empty denominator throws DivideByZeroException, which the caller's catch
            // turns into an empty result.
            decimal realFraction = (numerator / denominator) / 12;

            if (negative) {
                if (feet != decimal.Zero) {
                    feet *= decimal.MinusOne;
                }
                else if (inches != decimal.Zero) {
                    realInches *= decimal.MinusOne;
                }
                else {
                    realFraction *= decimal.MinusOne;
                }
            }

            retvalue = feet + realInches + realFraction;

            if (negative) {
                retvalue *= -1;
            }

            return retvalue.ToString();
        }

        /// <summary>
        /// val is in inches. Inches are shown as is; other units convert through meters first, so
        /// 39.37 in to m is 39.37 / 39.3701 * 1, about 1.
        /// </summary>
        public override string InternalToDisplayString(decimal val, int unitEnumValue) {
            string retVal = string.Empty;

            LengthUnit unitOut = (LengthUnit)unitEnumValue;

            if (unitOut == LengthUnit.FIF) {
                return FormatFIFValue(val);
            }
            else if (unitOut == LengthUnit.FID) {
                return FormatFIDValue(val);
            }
            else if (unitOut == LengthUnit.Inches) {
                return val.ToString() + Length_Unit_Display_Names[(int)LengthUnit.Inches];
            }
            else {
                val = val / Unit_Conversion_Factors[(int)LengthUnit.Inches] * Unit_Conversion_Factors[(int)unitOut];
            }

            retVal = FormatMagnitudeForOutput(val) + Length_Unit_Display_Names[(int)unitOut];
            return retVal;
        }

        // Format the provided value, internal value of inches, for display in the UI.
        private string FormatFIFValue(decimal valueInInches) {
            // Splits inches into feet, whole inches and sixteenths: 63.5 in gives 5 ft, 3 in and
            // 8/16, shown as 5' 3 1/2". A negative value is formatted from its absolute value and
            // prefixed with a minus.
            string result = string.Empty;

            // Val will keep track of the remaining value of the number to convert. Essentially keeps track
            // of the decimal of a number after taking the digits to the left.
            bool wasNegative = false;
            decimal val = valueInInches / 12.0m;

            if (val < 0.0m) {
                val *= -1.0m;
                wasNegative = true;
            }

            // Get the number of feet by finding the number to the left of the decimal.
            decimal numFeet = Math.Floor(val);
            val -= numFeet;

            // Get the number of inches by finding the number to the left of the new decimal point.
            decimal numInches = val * 12.0m;
            numInches = (decimal)(int)numInches;
            val = val * 12 - numInches;

            // Get the number of sixteenths.
            decimal numSixteenth = (decimal)(int)Math.Round(val * 16.0m);
            numSixteenth = (decimal)(int)numSixteenth;

            // This should really only happen if we rounded up from 15.5 sixteenths
            if (numSixteenth == 16.0m) {
                numSixteenth = 0.0m;
                ++numInches;

                if (numInches == 12.0m) {
                    numInches = 0.0m;
                    ++numFeet;
                }
            }

            // If numFeet is not 0, append it to the output.
            if (numFeet != 0.0m) {
                result = result + numFeet + "' ";
            }

            // Add the inches with appropriate formatting based on the numInches and numSixteenth calculations.
            if (numInches != 0.0m) {
                result = result + numInches;
                // When a fraction follows, it carries the inch mark itself, so only a space is
                // added.
                result = numSixteenth == 0.0m ? result + "\"" : result + " ";
            }
            else if (numFeet != 0.0m) {
                result = numSixteenth == 0.0m ? result + "0\" " : result + "0 ";
            }

            // Add the sixteenths.
            if (numSixteenth != 0.0m) {
                result += RoundFractionDown(numSixteenth);
            }
            else if (numInches == 0.0m && numFeet == 0.0m) {
                // Zero is shown as 0".
                result += "0\"";
            }

            if (wasNegative) {
                result = "-" + result;
            }

            return result.TrimEnd(new char[] { ' ' });
        }

        private string FormatFIDValue(decimal val) {
            // val is in inches, as ConvertUnit returns for FID. Shows whole feet, then inches to
            // three places: 63.5 gives 5' 3.500. Below a foot only the inches appear, without a
            // mark.
            string retVal = string.Empty;
            bool wasNeg = false;

            decimal decFootage = val;
            if (decFootage < decimal.Zero) {
                decFootage *= decimal.MinusOne;
                wasNeg = true;
            }

            decimal lftOfDec = Math.Floor(decFootage / 12.0m);
            decFootage = decFootage - lftOfDec * 12.0m;

            if (lftOfDec != decimal.Zero) {
                retVal = retVal + Convert.ToString(lftOfDec) + "' ";
            }

            retVal += string.Format("{0:F3}", decFootage);

            if (wasNeg) {
                retVal = "-" + retVal;
            }

            return retVal;
        }

        private string RoundFractionDown(decimal sxthNumer) {
            // Sixteenths_Lookup holds 16 entries, so only 0 to 15 are valid. Even sixteenths come
            // reduced from the table and odd ones as n/16: 12 gives 3/4", and 3 gives 3/16".
            const int denum = 16; // const value for denominator

            // Get absolute value for correct 'dec'-to-reduced-fraction calc.
            if (sxthNumer < 0) {
                sxthNumer *= decimal.MinusOne;
            }

            // Get number of destinator==16, sxthNumer:denum, and reduce
            // to n/denum if necessary.
            string frac = Sixteenths_Lookup[(int)sxthNumer];

            // Calc the reduced fraction for 16ths.
            if (frac == string.Empty) {
                frac = string.Format("{0}/{1}\"", sxthNumer, denum);
            }

            return frac;
        }

        /// <summary>
        /// 1 / 0.0254, the exact number of inches in a meter.
        /// </summary>
        private const decimal InchesInMeter = 39.370078740157480314960629921m;

        /// <summary>
        /// Units per meter, in LengthUnit order. The FIF entry -1 is never used in arithmetic,
        /// since ConvertUnit and InternalToDisplayString both branch on FIF first. The FID entry 12
        /// is the feet-to-inches multiplier in ConvertUnit.
        /// </summary>
        private static readonly decimal[] Unit_Conversion_Factors = new[]
                                      {
                                          InchesInMeter,                        // Inches
                                          3.2808398950131233595800524934m,      // Feet
                                          629.92125984251968503937007874m,      // Sixteenths
                                          0.0006213711922373339696174342m,      // Miles
                                          1000m,                                // Milimeters
                                          100m,                                 // Centimeters
                                          1.0m,                                 // Meters
                                          1/1000m,                              // Kilometers
                                          -1.0m,                                // Feet inches format
                                          12                                    // Feet inches decimal format
                                      };

        // The display names for each unit of measure.  The display names must be in the same order
        // as they are in the LengthUnit enum, which is also the same order that they are in the
        // Unit_Conversion_Factors decimal array.
        private static readonly string[] Length_Unit_Display_Names = new[]
                                   {
                                       "\"",
                                       "'",
                                       "sxtn",
                                       "mi",
                                       "mm",
                                       "cm",
                                       "m",
                                       "km",
                                       "(fif)",
                                       "(fid)"
                                   };

        /// <summary>
        /// Indexed by the sixteenths numerator. An empty entry means the fraction is printed as
        /// n/16.
        /// </summary>
        private static readonly string[] Sixteenths_Lookup = new[]
                                  {
                                      String.Empty,                 //  0/16
                                      String.Empty,                 //  1/16
                                      "1/8\"",  //  2/16 -> 1/8
                                      String.Empty,                 //  3/16
                                      "1/4\"",  //  4/16 -> 1/4
                                      String.Empty,                 //  5/16
                                      "3/8\"",  //  6/16 -> 3/8
                                      String.Empty,                 //  7/16
                                      "1/2\"",  //  8/16 -> 1/2
                                      String.Empty,                 //  9/16
                                      "5/8\"",  // 10/16 -> 5/8
                                      String.Empty,                 // 11/16
                                      "3/4\"",  // 12/16 -> 3/4
                                      String.Empty,                 // 13/16
                                      "7/8\"",  // 14/16 -> 7/8
                                      String.Empty                  // 15/16
                                  };
    }
}

using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace LormeNix.BuilderProducts.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// Inserts a space before a capital that follows a non-capital, and before the last capital
        /// of a run when a lowercase letter follows. It then trims and strips underscores:
        /// HTTPServer becomes HTTP Server, and Foo_Bar becomes Foo Bar. A null source throws
        /// ArgumentNullException from Regex.Replace.
        /// </summary>
        public static string SplitCamelCase(this string source)
        {
             return Regex.Replace(
              source,
              @"(?<!(^|[A-Z]))(?=[A-Z])|(?<!^)(?=[A-Z][a-z])", // Regex I found on the intraweb. Looks for uppercase…
              " $1",                                           // …and eeplaces w/ space followed by uppercase
               RegexOptions.Compiled)
            .Trim().Replace("_", "");                      // Tidy up: trim whitespace, remove any underscores
                
        }

        /// <summary>
        /// Splits the given camel cased string into its words as an array.  The words don’t include any of the case changes, just the original characters.
        /// </summary>
        /// <param name="source">Camel cased string to split into words.  May be <see langword="null"/>.</param>
        /// <returns>
        /// An array of words as defined by camel case.  If <paramref name="source"/> is <see langword="null"/>, an empty array is returned.  If <paramref name="source"/> is empty, a single value array is returned containing a single empty string.
        /// </returns>
        private static string[] SplitCamelCaseToArray(string source)
        {
            if (source == null)
            {
                return new string[0];
            }

            if (source.Length == 0)
            {
                return new[] { "" };
            }

            var wordList = new StringCollection();
            var wordStart = 0;
            var letters = source.ToCharArray();
            // Scanning starts at index 1, so a leading capital never produces an empty first word.
            var previousChar = letters[0];
            for (var i = 1; i < letters.Length; i++)
            {
                // Every capital not directly after whitespace starts a new word, so ABc gives A
                // and Bc, while a Bc stays one word. Whitespace is kept inside words.
                if (char.IsUpper(letters[i]) && !char.IsWhiteSpace(previousChar))
                {
                    //Add term from previous upper char (if there is one) to just before current
                    wordList.Add(new string(letters, wordStart, i - wordStart));
                    wordStart = i;
                }
                previousChar = letters[i];
            }

            //We add the remaining at the end, to handle end bound (either last char was upper, which we append, or it wasn't, 
            //thus it counts as the end of a word started by the previous upper, if there was one)
            wordList.Add(new string(letters, wordStart, letters.Length - wordStart));
            var wordArray = new string[wordList.Count];
            wordList.CopyTo(wordArray, 0);
            return wordArray;
        }
    }
}

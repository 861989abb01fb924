/*
 * Limits a text field to whole numbers within an inclusive range, rebuilding the text an edit
 * would produce and rejecting the edit when that text fails to parse or falls outside the range.
 */
using Android.Text;
using System;
using Java.Lang;

namespace LormeNix.BuilderProducts.Mobile.Droid.Filters
{
    public sealed class MinMaxInputFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int _min;
        private readonly int _max;

        public MinMaxInputFilter(int min, int max)
        {
            _min = min;
            _max = max;
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            bool parsed = Int32.TryParse(dest.ToString().Substring(0, dstart) + source.ToString().Substring(start, end - start) + dest.ToString().Substring(dend), out int input);
            
            // Returning null accepts the edit. Returning an empty string replaces the inserted
            // text with nothing, so for a deletion it still lets the deletion through.
            if (parsed && input >= _min && input <= _max)
                return null;
            else
                return new Java.Lang.String(string.Empty);
        }
    }
}

/*
 * Event arguments that carry one string value, set in the constructor and read-only after that.
 */
using System;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public sealed class StringEventArgs : EventArgs
    {
        public StringEventArgs(string value)
        {
            Value = value;
        }
        
        public string Value { get; }
    }
}

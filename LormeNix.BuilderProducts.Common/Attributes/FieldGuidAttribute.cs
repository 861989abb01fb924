/*
 * Attaches a Guid to a field, parsed from the constructor's string; a null string throws
 * ArgumentNullException.
 */
using System;

namespace LormeNix.BuilderProducts.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FieldGuidAttribute : Attribute
    {
        private readonly Guid _value;

        public FieldGuidAttribute(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // A malformed string makes the Guid constructor throw FormatException here.
            _value = new Guid(id);
        }

        public Guid Value
        {
            get { return _value; }
        }
    }
}

/*
 * Attaches one float constant to a field; it is stored by the constructor and read back through
 * the read-only Value property.
 */
using System;

namespace LormeNix.BuilderProducts.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FieldFloatAttribute : Attribute
    {
        private readonly float _value;

        public FieldFloatAttribute(float value)
        {
            _value = value;
        }

        public float Value
        {
            get { return _value; }
        }
    }
}

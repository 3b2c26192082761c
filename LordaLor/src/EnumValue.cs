/*
 * Wraps a struct enum value so that instances order themselves by comparing the wrapped values
 * through their own IComparable implementation.
 */
using System;

namespace LordaLor
{
    public class EnumValue<E> : IComparable<EnumValue<E>> where E : struct, IComparable
    {
        public EnumValue(E value)
        {
            Value = value;
        }

        public E Value { get; private set; }

        public int CompareTo(EnumValue<E> other)
        {
            return Value.CompareTo(other.Value);
        }
    }
}

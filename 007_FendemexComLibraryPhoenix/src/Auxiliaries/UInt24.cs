/*
 * Wraps an int restricted to 0 through 0xFFFFFF (16,777,215), which gives an unsigned 24-bit
 * number type. Every constructed value passes the private constructor's range check, so the
 * implicit conversion from int, the Parse overloads and TryParse all reject out-of-range input the
 * same way. Values are read back through the implicit conversion to int. The formatting,
 * IConvertible and comparison members forward to the wrapped int.
 */
using System;
using System.Globalization;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    public struct UInt24 : IComparable, IFormattable, IConvertible, IComparable<UInt24>, IEquatable<UInt24>
    {
        #region DEFINITIONS AND CONSTANTS

        public const int MinValue = 0;

        public const int MaxValue = 0xFFFFFF;

        #endregion

        #region FIELDS

        // READONLY VALUES
        private readonly int internalValue;

        #endregion

        #region CONSTRUCTORS AND DESTRUCTORS

        /// <summary>
        /// A default(UInt24) skips this constructor and holds 0, which is still inside the range.
        /// </summary>
        private UInt24(int value)
        {
            if (value < MinValue || value > MaxValue)
            {
                throw new OverflowException($"This type accepts values from {MinValue} to {MaxValue}");
            }

            internalValue = value;
        }

        #endregion

        #region METHODS

        #region OVERRIDDEN METHODS

        public override int GetHashCode() => internalValue.GetHashCode();

        public override bool Equals(object obj)
        {
            if (obj is UInt24)
            {
                return internalValue.Equals(((UInt24)obj).internalValue);
            }

            return false;
        }

        #endregion

        #region STATIC PUBLIC METHODS

        /// <summary>
        /// Each Parse overload throws the int.Parse exceptions for malformed text, and
        /// OverflowException from the constructor for valid ints outside the range, e.g. "16777216"
        /// or "-1".
        /// </summary>
        public static UInt24 Parse(string s) => new UInt24(int.Parse(s));

        public static UInt24 Parse(string s, IFormatProvider provider) => new UInt24(int.Parse(s, provider));

        public static UInt24 Parse(string s, NumberStyles style) => new UInt24(int.Parse(s, style));

        public static UInt24 Parse(string s, NumberStyles style, IFormatProvider provider) => new UInt24(int.Parse(s, style, provider));

        public static bool TryParse(string s, out UInt24 result)
        {
            int i;
            // The non-short-circuit & evaluates all three operands; when int.TryParse fails, i is
            // 0 and passes both range checks, but parsed stays false. "16777216" parses as an int
            // yet fails i <= MaxValue, so the method returns false.
            var parsed = int.TryParse(s, out i) & (i >= MinValue) & (i <= MaxValue);
            if (parsed)
            {
                result = new UInt24(i);
            }
            else
            {
                // Goes through the implicit int conversion and the constructor; 0 is in range, so
                // this cannot throw.
                result = (UInt24)0;
            }

            return parsed;
        }

        public static bool TryParse(string s, NumberStyles style, IFormatProvider provider, out UInt24 result)
        {
            int i;
            // Same rule as the overload above, with the caller's style and provider passed to
            // int.TryParse.
            var parsed = int.TryParse(s, style, provider, out i) & (i >= MinValue) & (i <= MaxValue);
            if (parsed)
            {
                result = new UInt24(i);
            }
            else
            {
                result = (UInt24)0;
            }

            return parsed;
        }

        #endregion

        #region OPERATORS

        /// <summary>
        /// Implicit, so an out-of-range int throws OverflowException at the assignment itself, e.g.
        /// UInt24 x = 0x1000000.
        /// </summary>
        public static implicit operator UInt24(int newValue) => new UInt24(newValue);

        /// <summary>
        /// Convert.ToInt32 of an int returns it unchanged, so this direction never throws.
        /// </summary>
        public static implicit operator int(UInt24 newValue) => newValue.ToInt32(NumberFormatInfo.CurrentInfo);

        #endregion

        #region OVERRIDDEN METHODS

        public override string ToString() => internalValue.ToString();

        #endregion

        #region PUBLIC METHODS

        public bool Equals(UInt24 other) => internalValue.Equals(other);

        #endregion

        #region IComparable IMPLEMENTATION

        public int CompareTo(object obj)
        {
            if (obj is UInt24)
            {
                return this.CompareTo((UInt24)obj);
            }

            throw new System.ArgumentException("value must be of type " + this.GetType().FullName);
        }

        #endregion

        #region IComparable<UInt24> IMPLEMENTATION

        public int CompareTo(UInt24 other) => internalValue.CompareTo(other);

        #endregion

        #region IConvertible Members

        /// <summary>
        /// Reports the Int32 type code, so Convert and other IConvertible consumers treat the value
        /// as an int.
        /// </summary>
        public System.TypeCode GetTypeCode() => Type.GetTypeCode(internalValue.GetType());

        public bool ToBoolean(IFormatProvider provider) => System.Convert.ToBoolean(internalValue, provider);

        /// <summary>
        /// The narrowing conversions throw OverflowException when the value exceeds the target
        /// type, e.g. ToByte for 256 or ToInt16 for 40000.
        /// </summary>
        public byte ToByte(IFormatProvider provider) => System.Convert.ToByte(internalValue, provider);

        public char ToChar(IFormatProvider provider) => System.Convert.ToChar(internalValue, provider);

        public DateTime ToDateTime(IFormatProvider provider) => System.Convert.ToDateTime(internalValue, provider);

        public decimal ToDecimal(IFormatProvider provider) => System.Convert.ToDecimal(internalValue, provider);

        public double ToDouble(IFormatProvider provider) => System.Convert.ToDouble(internalValue, provider);

        public short ToInt16(IFormatProvider provider) => System.Convert.ToInt16(internalValue, provider);

        public int ToInt32(IFormatProvider provider) => System.Convert.ToInt32(internalValue, provider);

        public long ToInt64(IFormatProvider provider) => System.Convert.ToInt64(internalValue, provider);

        public sbyte ToSByte(IFormatProvider provider) => System.Convert.ToSByte(internalValue, provider);

        public float ToSingle(IFormatProvider provider) => System.Convert.ToSingle(internalValue, provider);

        public string ToString(IFormatProvider provider) => internalValue.ToString(provider);

        public object ToType(Type conversionType, IFormatProvider provider) => System.Convert.ChangeType(internalValue, conversionType, provider);

        public ushort ToUInt16(IFormatProvider provider) => System.Convert.ToUInt16(internalValue, provider);

        public uint ToUInt32(IFormatProvider provider) => System.Convert.ToUInt32(internalValue, provider);

        public ulong ToUInt64(IFormatProvider provider) => System.Convert.ToUInt64(internalValue, provider);

        #endregion

        #region IFormattable Members

        /// <summary>
        /// Formats exactly as the wrapped int would, e.g. 0xABCDEF with "X6" gives "ABCDEF".
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider) => internalValue.ToString(format, formatProvider);

        #endregion

        #endregion
    }
}

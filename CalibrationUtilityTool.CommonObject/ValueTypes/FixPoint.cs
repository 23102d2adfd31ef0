/*
 * Holds a scaled integer whose real value is Value times ten to the power PointPosition, so
 * (12345, -2) means 123.45 and (5, 2) means 500. CompareTo puts both operands on that real scale
 * as doubles when their positions differ, while Equals and GetHashCode compare the raw fields.
 * ToString builds the decimal text by padding the integer's digits with zeros or inserting a
 * separator into them.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;

namespace CalibrationUtilityTool.CommonObject.ValueTypes
{
    /// <summary>
    /// Параметр типа Fix point
    /// </summary>
    [DataContract]
    public struct FixPoint : IComparable
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="value">Значение</param>
        /// <param name="pointPosition">Позиция десятичной точки</param>
        public FixPoint(long value, int pointPosition) : this()
        {
            // The this() initializer zeroes the backing fields so the struct constructor may use
            // the property setters.
            Value = value;
            PointPosition = pointPosition;
        }

        /// <summary>
        /// Значение
        /// </summary>
        [DataMember]
        public long Value { get; set; }

        /// <summary>
        /// Позиция десятичной точки
        /// </summary>
        [DataMember]
        public int PointPosition { get; private set; }

        /// <summary>Indicates whether this instance and a specified object are equal.</summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>true if <paramref name="obj">obj</paramref> and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is FixPoint))
            {
                return false;
            }

            return Equals((FixPoint)obj);
        }

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(FixPoint other)
        {
            // Equality is field by field, so (10, 0) and (1, 1) are unequal even though CompareTo
            // ranks them the same.
            return Value == other.Value && PointPosition == other.PointPosition;
        }

        /// <summary>Serves as the default hash function. </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Mixing Value's hash times 397 with the position keeps both fields in the hash;
                // unchecked lets the multiply wrap.
                return (Value.GetHashCode() * 397) ^ PointPosition;
            }
        }


        /// <summary>
        /// Compare two FixPoints, positionally with different positions
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>-1 if less, 1 if greater, 0 if equal</returns>
        public int CompareTo(object obj)
        {
            // obj must be a boxed FixPoint; any other type makes the unboxing cast throw.
            var other = (FixPoint)obj;

            // With equal positions the raw integers compare exactly, with no double rounding.
            if (PointPosition == other.PointPosition)
            {
                if (Value == other.Value)
                {
                    return 0;
                }

                if (Value < other.Value)
                {
                    return -1;
                }

                if (Value > other.Value)
                {
                    return 1;
                }

                return 0;
            }

            // Different positions are compared on the common real scale: (150, -1) is 15 and (2,
            // 1) is 20, so the result is -1.
            double thisValueShifted = Value * Math.Pow(10, PointPosition);
            double otherValueShifted = other.Value * Math.Pow(10, other.PointPosition);

            if (thisValueShifted < otherValueShifted)
            {
                return -1;
            }

            if (thisValueShifted > otherValueShifted)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // A positive position appends that many zeros: (5, 2) prints "500".
            if (PointPosition > 0)
            {
                var newPostFix = new StringBuilder();
                for (int i = 0; i < PointPosition; i++)
                {
                    newPostFix.Append("0");
                }

                return $"{Value.ToString(CultureInfo.CurrentCulture)}{newPostFix}";
            }

            if (PointPosition < 0)
            {
                string valueString = Value.ToString(CultureInfo.CurrentCulture);
                // The sign is set aside, so only the digits are counted and it goes back in front.
                string sign = Value < 0 ? CultureInfo.CurrentCulture.NumberFormat.NegativeSign : string.Empty;
                valueString = valueString.Substring(sign.Length);
                // When the digits outnumber the fractional places, the separator goes
                // |PointPosition| digits from the right: (12345, -2) prints "123.45" and (-12345,
                // -2) "-123.45" with the current culture's separator.
                if (valueString.Length > Math.Abs(PointPosition))
                {
                    return sign + valueString.Insert(valueString.Length + PointPosition, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }

                // Otherwise the digits are left-padded after "0" and a separator: (5, -3) needs 3
                // - 1 = 2 zeros and prints "0.005" in a culture using a dot, (12, -2) needs
                // none and prints "0.12", and (-5, -3) prints "-0.005".
                var newPrefix = new StringBuilder();
                newPrefix.Append($"0{CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator}");
                for (int i = 0; i < Math.Abs(valueString.Length + PointPosition); i++)
                {
                    newPrefix.Append("0");
                }

                return $"{sign}{newPrefix}{valueString}";
            }

            // Position zero prints the integer alone.
            return Value.ToString(CultureInfo.CurrentCulture);
        }
    }
}

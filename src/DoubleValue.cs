/*
 * Wraps a double as an Operand with type code Double, and Resolve returns this same instance
 * because a float needs no unsigned reading.
 */
using System;

public class DoubleValue : Operand
{
    private readonly double value;

    public DoubleValue(double value)
    {
        this.value = value;
    }

    public override TypeCode GetTypeCode() => TypeCode.Double;

    /// <summary>
    /// Truncates toward zero, so -2.7 gives -2, and out-of-range values do not throw.
    /// </summary>
    public override int ToInt32() => unchecked((int)value);

    public override long ToInt64() => unchecked((long)value);

    public override uint ToUInt32() => unchecked((uint)value);

    public override ulong ToUInt64() => unchecked((ulong)value);

    public override float ToSingle() => unchecked((float)value);

    public override double ToDouble() => value;

    public override Operand Resolve() => this;
}

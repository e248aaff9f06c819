/*
 * Wraps a float as an Operand with type code Single; integer conversions are unchecked casts, and
 * Resolve returns this same instance.
 */
using System;

public class FloatValue : Operand
{
    private readonly float value;

    public FloatValue(float value)
    {
        this.value = value;
    }

    public override TypeCode GetTypeCode() => TypeCode.Single;

    public override int ToInt32() => unchecked((int)value);

    public override long ToInt64() => unchecked((long)value);

    public override uint ToUInt32() => unchecked((uint)value);

    public override ulong ToUInt64() => unchecked((ulong)value);

    public override float ToSingle() => value;

    /// <summary>
    /// Widening to double is exact, so 1.5f gives 1.5.
    /// </summary>
    public override double ToDouble() => value;

    public override Operand Resolve() => this;
}

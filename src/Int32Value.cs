/*
 * Wraps an int as an Operand with type code Int32; the unsigned conversions reinterpret its bits
 * rather than throwing.
 */
using System;

public class Int32Value : Operand
{
    private readonly int value;

    public Int32Value(int value)
    {
        this.value = value;
    }

    public override TypeCode GetTypeCode() => TypeCode.Int32;

    public override int ToInt32() => value;

    public override long ToInt64() => value;

    public override uint ToUInt32() => unchecked((uint)value);

    /// <summary>
    /// Sign-extends first, so -1 becomes 18446744073709551615, not 4294967295.
    /// </summary>
    public override ulong ToUInt64() => unchecked((ulong)value);

    public override float ToSingle() => value;

    public override double ToDouble() => value;

    /// <summary>
    /// Reads the 32 bits as unsigned, so -1 gives 4294967295.0.
    /// </summary>
    public override Operand Resolve() => new DoubleValue(ToUInt32());
}

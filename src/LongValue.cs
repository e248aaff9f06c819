/*
 * Wraps a long as an Operand with type code Int64; narrowing and unsigned conversions are
 * unchecked.
 */
using System;

public class LongValue : Operand
{
    private readonly long value;

    public LongValue(long value)
    {
        this.value = value;
    }

    public override TypeCode GetTypeCode() => TypeCode.Int64;

    /// <summary>
    /// Keeps only the low 32 bits, so 4294967296 gives 0.
    /// </summary>
    public override int ToInt32() => unchecked((int)value);

    public override long ToInt64() => value;

    public override uint ToUInt32() => unchecked((uint)value);

    public override ulong ToUInt64() => unchecked((ulong)value);

    public override float ToSingle() => value;

    public override double ToDouble() => value;

    /// <summary>
    /// -1 reads as 18446744073709551615, which rounds to 2^64 as a double.
    /// </summary>
    public override Operand Resolve() => new DoubleValue(ToUInt64());
}

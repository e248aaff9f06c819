using System;

/// <summary>
/// A value that the arithmetic operations of <see cref="Accessors"/> read and return.
/// </summary>
public abstract class Operand
{
    public abstract TypeCode GetTypeCode();

    public abstract int ToInt32();

    public abstract long ToInt64();

    public abstract uint ToUInt32();

    public abstract ulong ToUInt64();

    public abstract float ToSingle();

    public abstract double ToDouble();

    /// <summary>
    /// The operand read as unsigned: an integer or a pointer gives a DoubleValue of its unsigned
    /// value, and a float gives itself.
    /// </summary>
    public abstract Operand Resolve();
}

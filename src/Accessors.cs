/*
 * Subtracts, multiplies and divides two Operand values by switching on the common type code that
 * ResolveCommonTypeCode picks for them. On the integer paths, the unsigned flag reads both
 * operands as uint or ulong and casts the result bits back into signed Int32Value or LongValue
 * storage. Subtraction and multiplication also take an isChecked flag that turns integer
 * wraparound into an OverflowException. Only subtraction handles the UInt32 and UInt64 codes, and
 * it returns a PointerBox at the computed address; any type code without a case throws
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class Accessors
{
    /// <summary>
    /// Marked unsafe because the pointer cases build a void* from the computed difference before
    /// boxing it as a pointer of the operand's pointer type.
    /// </summary>
    public unsafe Operand SubtractOperands(Operand op1, Operand op2, bool isChecked, bool unsigned)
    {
        TypeCode typeCode = ResolveCommonTypeCode(op1, op2);
        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int value;
                    if (unsigned)
                    {
                        uint v1 = op1.ToUInt32();
                        uint v2 = op2.ToUInt32();
                        // With isChecked, 3u - 5u throws OverflowException; unchecked, it wraps to
                        // 4294967294, which the next line stores as -2.
                        uint result = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                        // The unchecked cast keeps the bit pattern, so unsigned results above
                        // int.MaxValue become negative ints instead of throwing.
                        value = unchecked((int)result);
                    }
                    else
                    {
                        int v1 = op1.ToInt32();
                        int v2 = op2.ToInt32();
                        value = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                    }
                    return new Int32Value(value);
                }
            case TypeCode.UInt32:
                {
                    // Pointer with a 32-bit offset.
                    int value;
                    if (unsigned)
                    {
                        uint v1 = op1.ToUInt32();
                        uint v2 = op2.ToUInt32();
                        uint result = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                        value = unchecked((int)result);
                    }
                    else
                    {
                        int v1 = op1.ToInt32();
                        int v2 = op2.ToInt32();
                        value = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                    }
                    // The pointer is whichever operand has the pointer type code, and op1 wins
                    // when both do; that operand must be a PointerBox for this cast to succeed.
                    PointerBox pointer = (PointerBox)(op1.GetTypeCode() == typeCode ? op1 : op2);
                    // The full difference of the two operand values becomes the new address, so
                    // subtracting an offset from a pointer moves the address down by that many
                    // units and does not scale it by element size.
                    void* address = new IntPtr(value).ToPointer();
                    // The new box keeps the pointed-to type of the source pointer, so the result
                    // stays the same pointer type as the operand it came from.
                    return new PointerBox(Pointer.Box(address, pointer.GetPointerType()), pointer.GetPointerType());
                }
            case TypeCode.Int64:
                {
                    long value;
                    if (unsigned)
                    {
                        ulong v1 = op1.ToUInt64();
                        ulong v2 = op2.ToUInt64();
                        ulong result = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                        value = unchecked((long)result);
                    }
                    else
                    {
                        long v1 = op1.ToInt64();
                        long v2 = op2.ToInt64();
                        value = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                    }
                    return new LongValue(value);
                }
            case TypeCode.UInt64:
                {
                    // Pointer with a 64-bit offset.
                    long value;
                    if (unsigned)
                    {
                        ulong v1 = op1.ToUInt64();
                        ulong v2 = op2.ToUInt64();
                        ulong result = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                        value = unchecked((long)result);
                    }
                    else
                    {
                        long v1 = op1.ToInt64();
                        long v2 = op2.ToInt64();
                        value = isChecked ? checked(v1 - v2) : unchecked(v1 - v2);
                    }
                    // Same choice of pointer operand as the 32-bit case, with the 64-bit
                    // difference as the address.
                    PointerBox pointer = (PointerBox)(op1.GetTypeCode() == typeCode ? op1 : op2);
                    void* address = new IntPtr(value).ToPointer();
                    return new PointerBox(Pointer.Box(address, pointer.GetPointerType()), pointer.GetPointerType());
                }
            case TypeCode.Single:
                {
                    // The unsigned flag has no arithmetic meaning for floats; it only decides
                    // whether each operand goes through Resolve before being converted.
                    float f1 = (unsigned ? op1.Resolve() : op1).ToSingle();
                    float f2 = (unsigned ? op2.Resolve() : op2).ToSingle();
                    return new FloatValue(f1 - f2);
                }
            case TypeCode.Double:
                {
                    double d1 = (unsigned ? op1.Resolve() : op1).ToDouble();
                    double d2 = (unsigned ? op2.Resolve() : op2).ToDouble();
                    return new DoubleValue(d1 - d2);
                }
            default:
                // Type codes without a case, such as Boolean or Decimal, are rejected here.
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Unlike subtraction, there are no UInt32 or UInt64 pointer cases, so multiplying with a
    /// pointer operand reaches the default and throws.
    /// </summary>
    public Operand MultiplyOperands(Operand op1, Operand op2, bool isChecked, bool unsigned)
    {
        TypeCode typeCode = ResolveCommonTypeCode(op1, op2);
        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int value;
                    if (unsigned)
                    {
                        uint v1 = op1.ToUInt32();
                        uint v2 = op2.ToUInt32();
                        // Example: 65536u * 65536u is 2^32, which throws when checked and wraps to
                        // 0 when unchecked.
                        uint result = isChecked ? checked(v1 * v2) : unchecked(v1 * v2);
                        value = unchecked((int)result);
                    }
                    else
                    {
                        int v1 = op1.ToInt32();
                        int v2 = op2.ToInt32();
                        // Checked, int.MinValue * -1 throws; unchecked, it wraps back to
                        // int.MinValue.
                        value = isChecked ? checked(v1 * v2) : unchecked(v1 * v2);
                    }
                    return new Int32Value(value);
                }
            case TypeCode.Int64:
                {
                    long value;
                    if (unsigned)
                    {
                        ulong v1 = op1.ToUInt64();
                        ulong v2 = op2.ToUInt64();
                        // The ulong product is checked against the ulong range, not the long
                        // range, so a product above long.MaxValue passes the check and is then
                        // stored as a negative long.
                        ulong result = isChecked ? checked(v1 * v2) : unchecked(v1 * v2);
                        value = unchecked((long)result);
                    }
                    else
                    {
                        long v1 = op1.ToInt64();
                        long v2 = op2.ToInt64();
                        value = isChecked ? checked(v1 * v2) : unchecked(v1 * v2);
                    }
                    return new LongValue(value);
                }
            case TypeCode.Single:
                {
                    float f1 = (unsigned ? op1.Resolve() : op1).ToSingle();
                    float f2 = (unsigned ? op2.Resolve() : op2).ToSingle();
                    return new FloatValue(f1 * f2);
                }
            case TypeCode.Double:
                {
                    double d1 = (unsigned ? op1.Resolve() : op1).ToDouble();
                    double d2 = (unsigned ? op2.Resolve() : op2).ToDouble();
                    return new DoubleValue(d1 * d2);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// There is no isChecked parameter: an integer divisor of zero throws DivideByZeroException in
    /// every integer branch, and float branches never throw.
    /// </summary>
    public Operand DivideOperands(Operand op1, Operand op2, bool unsigned)
    {
        TypeCode typeCode = ResolveCommonTypeCode(op1, op2);
        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int value;
                    if (unsigned)
                    {
                        uint v1 = op1.ToUInt32();
                        uint v2 = op2.ToUInt32();
                        // Unsigned and signed division differ on negative inputs: for op1 = -1 and
                        // op2 = 2, this branch reads op1 as 4294967295 and gives 2147483647, but
                        // the signed branch gives 0.
                        value = unchecked((int)(v1 / v2));
                    }
                    else
                    {
                        int v1 = op1.ToInt32();
                        int v2 = op2.ToInt32();
                        // Signed integer division truncates toward zero, so -7 / 2 is -3, and
                        // int.MinValue / -1 throws OverflowException.
                        value = v1 / v2;
                    }
                    return new Int32Value(value);
                }
            case TypeCode.Int64:
                {
                    long value;
                    if (unsigned)
                    {
                        ulong v1 = op1.ToUInt64();
                        ulong v2 = op2.ToUInt64();
                        // The quotient can't exceed v1, but a quotient above long.MaxValue still
                        // comes out negative after this bit-preserving cast.
                        value = unchecked((long)(v1 / v2));
                    }
                    else
                    {
                        long v1 = op1.ToInt64();
                        long v2 = op2.ToInt64();
                        value = v1 / v2;
                    }
                    return new LongValue(value);
                }
            case TypeCode.Single:
                {
                    float f1 = (unsigned ? op1.Resolve() : op1).ToSingle();
                    float f2 = (unsigned ? op2.Resolve() : op2).ToSingle();
                    // Float division follows IEEE rules, so a zero divisor gives infinity or NaN
                    // instead of an exception.
                    return new FloatValue(f1 / f2);
                }
            case TypeCode.Double:
                {
                    double d1 = (unsigned ? op1.Resolve() : op1).ToDouble();
                    double d2 = (unsigned ? op2.Resolve() : op2).ToDouble();
                    return new DoubleValue(d1 / d2);
                }
            default:
                throw new InvalidOperationException();
        }
    }
}

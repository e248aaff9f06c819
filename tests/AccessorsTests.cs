/*
 * Checks the subtract, multiply and divide operations of Accessors as xUnit facts. The result
 * takes the wider operand's type, the checked flag turns integer overflow into OverflowException,
 * and the unsigned flag reads integers as unsigned. A pointer accepts only a subtracted offset,
 * and division follows the integer and floating rules.
 */
using System;
using System.Reflection;
using Xunit;

public class AccessorsTests
{
    /// <summary>
    /// xUnit builds a new class instance for each fact, so no state carries between them.
    /// </summary>
    private readonly Accessors accessors = new Accessors();

    [Fact]
    public void SubtractsTwoIntegers()
    {
        Operand result = accessors.SubtractOperands(new Int32Value(7), new Int32Value(2), false, false);

        Assert.IsType<Int32Value>(result);
        Assert.Equal(5, result.ToInt32());
    }

    [Fact]
    public void MultipliesTwoIntegers()
    {
        Operand result = accessors.MultiplyOperands(new Int32Value(6), new Int32Value(7), true, false);

        Assert.IsType<Int32Value>(result);
        Assert.Equal(42, result.ToInt32());
    }

    [Fact]
    public void DividesTwoIntegersTowardZero()
    {
        Operand result = accessors.DivideOperands(new Int32Value(-7), new Int32Value(2), false);

        Assert.IsType<Int32Value>(result);
        // -7 / 2 is -3.5, which integer division truncates toward zero to -3, not -4.
        Assert.Equal(-3, result.ToInt32());
    }

    [Fact]
    public void MultiplyingTwoFloatsStaysSingle()
    {
        Operand result = accessors.MultiplyOperands(new FloatValue(1.5f), new FloatValue(2f), false, false);

        Assert.Equal(TypeCode.Single, result.GetTypeCode());
        Assert.Equal(3f, result.ToSingle());
    }

    [Fact]
    public void CheckedThrowsOnOverflowWhereUncheckedWraps()
    {
        Assert.Throws<OverflowException>(() => accessors.SubtractOperands(new Int32Value(1), new Int32Value(2), true, true));
        // Unchecked, 1 - 2 as uint wraps to 4294967295, whose bits read back as int -1.
        Assert.Equal(-1, accessors.SubtractOperands(new Int32Value(1), new Int32Value(2), false, true).ToInt32());
        Assert.Throws<OverflowException>(() => accessors.MultiplyOperands(new Int32Value(65536), new Int32Value(65536), true, false));
        // 65536 * 65536 is 2^32, which wraps to 0 in 32 bits.
        Assert.Equal(0, accessors.MultiplyOperands(new Int32Value(65536), new Int32Value(65536), false, false).ToInt32());
    }

    [Fact]
    public void ResultTakesTheWiderOperandsType()
    {
        Operand difference = accessors.SubtractOperands(new Int32Value(5), new LongValue(3), false, false);
        Operand product = accessors.MultiplyOperands(new Int32Value(3), new DoubleValue(0.5), false, false);

        // Int64 comes after Int32 in TypeCode order, so the difference is expected as a LongValue.
        Assert.IsType<LongValue>(difference);
        Assert.Equal(2L, difference.ToInt64());
        Assert.IsType<DoubleValue>(product);
        Assert.Equal(1.5, product.ToDouble());
    }

    [Fact]
    public void UnsignedFloatArithmeticReadsIntegersAsUnsigned()
    {
        Operand result = accessors.SubtractOperands(new DoubleValue(0.5), new Int32Value(-1), false, true);

        // Int32 -1 resolves to 4294967295 when unsigned, so 0.5 - 4294967295 gives -4294967294.5.
        Assert.Equal(-4294967294.5, result.ToDouble());
    }

    [Fact]
    public unsafe void PointerTakesAnOffsetOnlyInSubtraction()
    {
        Operand pointer = new PointerBox(Pointer.Box((void*)0x1000, typeof(int*)), typeof(int*));

        Operand result = accessors.SubtractOperands(pointer, new Int32Value(16), false, false);

        PointerBox box = Assert.IsType<PointerBox>(result);
        Assert.Equal(typeof(int*), box.GetPointerType());
        // 0x1000 - 16 is 0xFF0, so the offset is taken in bytes, not scaled by the size of int.
        Assert.Equal(0xFF0UL, box.ToUInt64());
        // Multiplying or dividing a pointer is expected to throw InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => accessors.MultiplyOperands(pointer, new Int32Value(2), false, false));
        Assert.Throws<InvalidOperationException>(() => accessors.DivideOperands(pointer, new Int32Value(2), false));
    }

    [Fact]
    public void DivisionFollowsTheIntegerAndFloatRules()
    {
        Assert.Throws<DivideByZeroException>(() => accessors.DivideOperands(new LongValue(1), new LongValue(0), false));
        // Floating division by zero gives infinity, unlike the Int64 case above, which throws.
        Assert.Equal(double.PositiveInfinity, accessors.DivideOperands(new DoubleValue(1), new DoubleValue(0), false).ToDouble());
        // Unsigned, -1 is read as 4294967295, so halving it gives int.MaxValue where signed gives 0.
        Assert.Equal(int.MaxValue, accessors.DivideOperands(new Int32Value(-1), new Int32Value(2), true).ToInt32());
    }
}

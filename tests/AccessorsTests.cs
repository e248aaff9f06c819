using System;
using Xunit;

public class AccessorsTests
{
    private readonly Accessors accessors = new Accessors();

    [Fact]
    public void SubtractsTwoIntegers()
    {
        Operand result = accessors.SubtractOperands(new Int32Value(7), new Int32Value(2), false, false);

        Assert.IsType<Int32Value>(result);
        Assert.Equal(5, result.ToInt322());
    }

    [Fact]
    public void MultipliesTwoIntegers()
    {
        Operand result = accessors.MultiplyOperands(new Int32Value(6), new Int32Value(7), true, false);

        Assert.IsType<Int32Value>(result);
        Assert.Equal(42, result.ToInt322());
    }

    [Fact]
    public void DividesTwoIntegersTowardZero()
    {
        Operand result = accessors.DivideOperands(new Int32Value(-7), new Int32Value(2), false);

        Assert.IsType<Int32Value>(result);
        Assert.Equal(-3, result.ToInt322());
    }

    [Fact]
    public void MultiplyingTwoFloatsStaysSingle()
    {
        Operand result = accessors.MultiplyOperands(new FloatValue(1.5f), new FloatValue(2f), false, false);

        Assert.Equal(TypeCode.Single, result.GetTypeCode());
        Assert.Equal(3f, result.ToSingle());
    }
}

/*
 * Runs sample subtractions, multiplications and divisions through Accessors and prints each
 * result's type code and its value as a double. The third flag of SubtractOperands selects checked
 * arithmetic and the fourth selects unsigned; a checked unsigned 1 - 2 is caught as an
 * OverflowException.
 */
using System;
using System.Reflection;

public static class Example
{
    public static unsafe void Main()
    {
        Accessors accessors = new Accessors();

        Print("7 - 2", accessors.SubtractOperands(new Int32Value(7), new Int32Value(2), false, false));
        Print("unchecked unsigned 1 - 2", accessors.SubtractOperands(new Int32Value(1), new Int32Value(2), false, true));
        // Boxes address 0x1000 typed as int*, so the unsafe cast is needed; the result keeps that
        // pointer type.
        Operand pointer = new PointerBox(Pointer.Box((void*)0x1000, typeof(int*)), typeof(int*));
        Print("pointer 0x1000 - 16", accessors.SubtractOperands(pointer, new Int32Value(16), false, false));
        try
        {
            // Checked and unsigned, 1 - 2 falls below zero, so this call is expected to throw
            // instead of wrapping.
            accessors.SubtractOperands(new Int32Value(1), new Int32Value(2), true, true);
        }
        catch (OverflowException exception)
        {
            Console.WriteLine($"checked unsigned 1 - 2: {exception.GetType().Name}");
        }

        Print("6 * 7L", accessors.MultiplyOperands(new Int32Value(6), new LongValue(7), true, false));
        Print("1.5f * 2f", accessors.MultiplyOperands(new FloatValue(1.5f), new FloatValue(2f), false, false));

        Print("-7 / 2", accessors.DivideOperands(new Int32Value(-7), new Int32Value(2), false));
        Print("1 / 4.0", accessors.DivideOperands(new Int32Value(1), new DoubleValue(4.0), false));
    }

    private static void Print(string label, Operand result)
    {
        Console.WriteLine($"{label}: {result.GetTypeCode()} {result.ToDouble()}");
    }
}

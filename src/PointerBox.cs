using System;
using System.Reflection;

/// <summary>
/// A pointer boxed by <see cref="Pointer.Box"/>, with its pointer type. Its type code is the
/// pointer kind of this process, and its conversions give its address.
/// </summary>
public unsafe class PointerBox : Operand
{
    private readonly object pointer;
    private readonly Type pointerType;

    public PointerBox(object pointer, Type pointerType)
    {
        this.pointer = pointer;
        this.pointerType = pointerType;
    }

    public Type GetPointerType() => pointerType;

    private void* Address => Pointer.Unbox(pointer);

    public override TypeCode GetTypeCode() => IntPtr.Size == 4 ? TypeCode.UInt32 : TypeCode.UInt64;

    public override int ToInt32() => unchecked((int)Address);

    public override long ToInt64() => unchecked((long)Address);

    public override uint ToUInt32() => unchecked((uint)Address);

    public override ulong ToUInt64() => unchecked((ulong)Address);

    public override float ToSingle() => ToUInt64();

    public override double ToDouble() => ToUInt64();

    public override Operand Resolve() => new DoubleValue(ToUInt64());
}

using System;

public partial class Accessors
{
    /// <summary>
    /// The later of the two operands' type codes in TypeCode's own order, so a wider integer, a
    /// pointer or a float wins.
    /// </summary>
    private static TypeCode ResolveCommonTypeCode(Operand op1, Operand op2)
    {
        TypeCode code1 = op1.GetTypeCode();
        TypeCode code2 = op2.GetTypeCode();
        return code1 > code2 ? code1 : code2;
    }
}

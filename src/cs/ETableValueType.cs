/*
 * Serializable table value types: scalars are 0 to 2 and arrays 3 to 5, while Invalid is -1.
 */
using LuaInterface;
using System;

namespace cs
{
    [Serializable]
    public enum ETableValueType
    {
        Invalid = -1,

        Int,
        Float,
        String,

        IntArray,
        FloatArray,
        StringArray,
    }
}

/*
 * A single 16-bit count, passed by reference so native code can fill it.
 */
using System;

namespace DxClientNET
{
    internal struct ImageCount
    {
        public Int16 nImageCount;
    }
}

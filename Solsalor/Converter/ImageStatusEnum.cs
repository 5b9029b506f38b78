/*
 * Defines three image states with explicit values 0, 1 and 2.
 */
using System;

namespace Solsalor.Converter
{
    public enum ImageStatusEnum
    {
        Empty = 0,
        Warning = 1,
        Checkmark = 2,
    }
}

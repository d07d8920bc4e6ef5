/*
 * Marks a property or field to be read from all remaining input bytes.
 */
using System;

namespace Lorsavia.BinaryObjects;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class BinaryReadRemainingAttribute : Attribute
{
    public int MinElements { get; set; } = 0;
}

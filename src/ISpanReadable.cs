/*
 * Declares static span-based parsers, so generic code constrained to TSelf can parse values
 * without allocating or holding an instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lorsavia.BinaryObjects;

public interface ISpanReadable<TSelf>
    where TSelf : ISpanReadable<TSelf>
{
    /// <summary>
    /// NotNullWhen(true) marks value as non-null whenever this returns true.
    /// </summary>
    static abstract bool TryReadLittleEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out TSelf? value);
    /// <summary>
    /// bytesRead tells the caller how far to advance the source.
    /// </summary>
    static abstract bool TryReadLittleEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out TSelf? value, out int bytesRead);
    static abstract bool TryReadBigEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out TSelf? value);
    static abstract bool TryReadBigEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out TSelf? value, out int bytesRead);
}

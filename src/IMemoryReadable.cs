/*
 * Declares static parsers over ReadOnlyMemory, so generic code constrained to TSelf can build
 * instances without having one first.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lorsavia.BinaryObjects;

interface IMemoryReadable<TSelf>
    where TSelf : IMemoryReadable<TSelf>
{
    /// <summary>
    /// Returns false on failure; NotNullWhen(true) tells callers value is non-null when it returns
    /// true.
    /// </summary>
    static abstract bool TryReadLittleEndian(ReadOnlyMemory<byte> source, [NotNullWhen(true)] out TSelf? value);
    /// <summary>
    /// bytesRead reports how much input was consumed.
    /// </summary>
    static abstract bool TryReadLittleEndian(ReadOnlyMemory<byte> source, [NotNullWhen(true)] out TSelf? value, out int bytesRead);
    static abstract bool TryReadBigEndian(ReadOnlyMemory<byte> source, [NotNullWhen(true)] out TSelf? value);
    static abstract bool TryReadBigEndian(ReadOnlyMemory<byte> source, [NotNullWhen(true)] out TSelf? value, out int bytesRead);
}

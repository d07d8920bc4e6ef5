/*
 * Lets an object serialize itself in either byte order, with GetByteCount giving the destination
 * size needed.
 */
using System;

namespace Lorsavia.BinaryObjects;

public interface IWritable
{
    int GetByteCount();
    bool TryWriteLittleEndian(Span<byte> destination);
    bool TryWriteLittleEndian(Span<byte> destination, out int bytesWritten);
    bool TryWriteBigEndian(Span<byte> destination);
    bool TryWriteBigEndian(Span<byte> destination, out int bytesWritten);
}

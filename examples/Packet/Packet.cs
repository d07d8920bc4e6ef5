/*
 * Reads and writes a packet made of a 16-bit id followed by a payload that fills the rest of the
 * buffer. Every public read overload routes to TryRead and every write overload to TryWrite,
 * passing a flag that sets the byte order of the id only. Payload bytes are copied unchanged. The
 * minimum payload length comes from the attribute on Payload, so changing MinElements changes
 * which inputs TryRead accepts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lorsavia.BinaryObjects;
using static System.Buffers.Binary.BinaryPrimitives;

namespace PacketExample;

public sealed class Packet : ISpanReadable<Packet>, IWritable
{
    /// <summary>
    /// This is evaluated once when the type is initialized. If the property or its attribute is
    /// missing, the null-forgiving operators let that fail on first use of the type.
    /// </summary>
    static readonly int MinPayload = typeof(Packet).GetProperty(nameof(Payload))!.GetCustomAttribute<BinaryReadRemainingAttribute>()!.MinElements;

    public ushort Id { get; set; }

    [BinaryReadRemaining(MinElements = 1)]
    public byte[] Payload { get; set; } = [];

    public static bool TryReadLittleEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out Packet? value) => TryRead(source, false, out value, out _);
    public static bool TryReadLittleEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out Packet? value, out int bytesRead) => TryRead(source, false, out value, out bytesRead);
    public static bool TryReadBigEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out Packet? value) => TryRead(source, true, out value, out _);
    public static bool TryReadBigEndian(ReadOnlySpan<byte> source, [NotNullWhen(true)] out Packet? value, out int bytesRead) => TryRead(source, true, out value, out bytesRead);

    /// <summary>
    /// Two bytes for the id plus the payload length. TryWrite uses this both as the space it needs
    /// and as the count it reports.
    /// </summary>
    public int GetByteCount() => 2 + Payload.Length;
    public bool TryWriteLittleEndian(Span<byte> destination) => TryWrite(destination, false, out _);
    public bool TryWriteLittleEndian(Span<byte> destination, out int bytesWritten) => TryWrite(destination, false, out bytesWritten);
    public bool TryWriteBigEndian(Span<byte> destination) => TryWrite(destination, true, out _);
    public bool TryWriteBigEndian(Span<byte> destination, out int bytesWritten) => TryWrite(destination, true, out bytesWritten);

    static bool TryRead(ReadOnlySpan<byte> source, bool bigEndian, [NotNullWhen(true)] out Packet? value, out int bytesRead)
    {
        bool read = source.Length >= 2 + MinPayload;
        // A successful read consumes the whole span, because the payload takes every byte after
        // the id.
        bytesRead = read ? source.Length : 0;
        // For example, bytes 02 01 AA give Id 258 and payload AA in little-endian, and Id 513 in
        // big-endian.
        value = read ? new Packet { Id = bigEndian ? ReadUInt16BigEndian(source) : ReadUInt16LittleEndian(source), Payload = source[2..].ToArray() } : null;
        return read;
    }

    bool TryWrite(Span<byte> destination, bool bigEndian, out int bytesWritten)
    {
        bytesWritten = GetByteCount();
        if (destination.Length < bytesWritten)
        {
            bytesWritten = 0;
            return false;
        }
        if (bigEndian)
            WriteUInt16BigEndian(destination, Id);
        else
            WriteUInt16LittleEndian(destination, Id);
        Payload.CopyTo(destination[2..]);
        return true;
    }
}

/*
 * Tests reading and writing Packet through its interfaces. The Read helper calls the static
 * interface members through a generic type parameter, so it exercises the ISpanReadable contract
 * rather than Packet's methods directly.
 */
using PacketExample;
using Xunit;

namespace Lorsavia.BinaryObjects.Tests;

public class PacketTests
{
    static bool Read<T>(byte[] source, bool bigEndian, out T? value, out int bytesRead)
        where T : ISpanReadable<T>
        => bigEndian ? T.TryReadBigEndian(source, out value, out bytesRead) : T.TryReadLittleEndian(source, out value, out bytesRead);

    [Fact]
    public void ReadsBothByteOrdersAndRefusesAnEmptyRemainder()
    {
        Assert.True(Read([0x02, 0x01, 0xAA], false, out Packet? little, out int bytesRead));
        Assert.Equal(258, little!.Id);
        Assert.Equal(3, bytesRead);
        Assert.True(Read([0x02, 0x01, 0xAA], true, out Packet? big, out _));
        Assert.Equal(513, big!.Id);
        Assert.Equal([0xAA], big.Payload);
        // Two bytes leave an empty payload, which is below the minimum of one element, so the read
        // fails.
        Assert.False(Read<Packet>([0x02, 0x01], false, out _, out _));
    }

    [Fact]
    public void WritesThroughIWritableAndRefusesAShortDestination()
    {
        IWritable packet = new Packet { Id = 258, Payload = [0xAA, 0xBB] };
        byte[] destination = new byte[packet.GetByteCount()];
        Assert.True(packet.TryWriteBigEndian(destination, out int bytesWritten));
        Assert.Equal([0x01, 0x02, 0xAA, 0xBB], destination);
        Assert.Equal(4, bytesWritten);
        // Three bytes are one short of the four that GetByteCount reports.
        Assert.False(packet.TryWriteBigEndian(new byte[3], out _));
    }
}

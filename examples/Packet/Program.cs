/*
 * Decodes the first argument as hex and reads it as a little-endian packet. It then prints the
 * packet's fields and the same packet re-encoded in big-endian.
 */
using System;
using PacketExample;

if (!Packet.TryReadLittleEndian(Convert.FromHexString(args[0]), out Packet? packet, out int bytesRead))
{
    Console.WriteLine("Input is too short.");
    return 1;
}
byte[] bigEndian = new byte[packet.GetByteCount()];
packet.TryWriteBigEndian(bigEndian);
Console.WriteLine($"id {packet.Id}, payload {Convert.ToHexString(packet.Payload)}, {bytesRead} bytes read, big-endian {Convert.ToHexString(bigEndian)}");
return 0;

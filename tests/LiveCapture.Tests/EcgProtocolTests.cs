using System;
using System.Collections.Generic;
using LiveCaptureCommons.Helpers.Ecg;
using Xunit;

// In the app collection: the SR-med parser keeps its sums in static fields, shared with the
// Bluetooth test's parse.
[Collection("app")]
public class EcgProtocolTests
{
    static byte[] Abx6Packet(byte type, int samples, int channel2, int channel3)
    {
        var packet = new List<byte> { type, 1, 0, 0 };
        for (int i = 0; i < samples; i++)
        {
            packet.AddRange(BitConverter.GetBytes(channel2 + i));
            packet.AddRange(BitConverter.GetBytes(channel3 - i));
        }
        return packet.ToArray();
    }

    [Fact]
    public void Abx6PacketsParseIntoTwoLeadsAndABadPacketIsSkipped()
    {
        var helper = new EcgAbx6Helper { EcgDataRangeMax = 10 };
        var bytes = new List<byte>(Abx6Packet(0x02, 2, 100, -50));
        bytes.AddRange(Abx6Packet(0x01, 2, 7, 7));
        helper.ParseData(bytes);
        Assert.Equal(2, helper.GetNumberOfSamples());
        Assert.Equal(new double[] { 100, 101 }, helper.Leads[0]);
        Assert.Equal(new double[] { -50, -51 }, helper.Leads[1]);
        Assert.Equal(12, helper.Leads.Count);

        byte[] stop = helper.CreateStopCommandPackage();
        Assert.Equal(12, stop.Length);
        Assert.Equal(new byte[] { 0x05, 0x00, 0x00 }, new[] { stop[1], stop[2], stop[3] });
        Assert.Equal(0x0B, helper.CreateStartCommandPackage()[2]);

        // A new capture after Clear holds only its own samples.
        helper.Clear();
        helper.ParseData(new List<byte>(Abx6Packet(0x02, 2, 7, 8)));
        Assert.Equal(new double[] { 7, 8 }, helper.Leads[0]);

        // Real time on a new helper: the caller's leads get the packet's samples, and a packet cut
        // between the two values of a pair leaves both channels in step.
        var realTime = new EcgAbx6Helper { EcgDataRangeMax = 10 };
        var leads = TwelveLeads();
        realTime.ParseRealTimeData(Abx6Packet(0x02, 2, 100, -50)[..16], ref leads);
        realTime.ParseRealTimeData(Abx6Packet(0x02, 2, 200, -60), ref leads);
        Assert.Equal(new double[] { 100, 200, 201 }, leads[0]);
        Assert.Equal(new double[] { -50, -60, -61 }, leads[1]);
    }

    // One SR-med packet: 2 header bytes, then 250 frames of 12 samples packed so that the high
    // byte of each sample is the high nibble of the byte after its own.
    internal static byte[] SrmPacket(Func<int, int, int> nibble)
    {
        var packet = new byte[3 + 250 * 12 * 2];
        for (int index = 0; index < 250; index++)
            for (int channel = 0; channel < 12; channel++)
                packet[4 + 2 * (index * 12 + channel)] = (byte)(nibble(index, channel) << 4);
        return packet;
    }

    internal static List<double>[] TwelveLeads()
    {
        var leads = new List<double>[12];
        for (int i = 0; i < 12; i++) leads[i] = new List<double>();
        return leads;
    }

    [Fact]
    public void SrmStoredAndRealTimeDataParseIntoTwelveLeads()
    {
        var packet = SrmPacket((index, channel) => index % 2 == 0 ? channel : 0);
        var leads = TwelveLeads();
        new EcgSRMProtocolHelper().ParseData(new List<byte[]> { packet }, ref leads);
        Assert.Equal(250, leads[5].Count);
        Assert.Equal(-5 * 256 * 0.00365 / 2, leads[5][0], 6);
        Assert.Equal(5 * 256 * 0.00365 / 2, leads[5][1], 6);

        var realTime = TwelveLeads();
        new EcgSRMProtocolHelper().ParseRealTimeData(new List<byte[]> { packet }, realTime);
        Assert.Equal((3 * 256 - 527) * 0.75 / 1054, realTime[3][0], 6);

        var shortPacket = new List<byte[]> { new byte[100] };
        Assert.Throws<IndexOutOfRangeException>(() => new EcgSRMProtocolHelper().ParseRealTimeData(shortPacket, realTime));
        var stored = TwelveLeads();
        new EcgSRMProtocolHelper().ParseData(shortPacket, ref stored);
        Assert.Empty(stored[0]);
        // The short packet's partial sums don't shift the next parse's averages.
        new EcgSRMProtocolHelper().ParseData(new List<byte[]> { packet }, ref stored);
        Assert.Equal(-5 * 256 * 0.00365 / 2, stored[5][0], 6);
    }
}

/*
 * Unit tests for the link layer: CRC, packet framing and escaping, answer checks and firmware
 * chunking. They also cover the text commands that read, write and strobe lookup values, the
 * parsing of the device's answers, and the validation rules of single controls. None of these
 * tests connects a Session. The link tests call LinkBasic directly, and the control tests create
 * the controls on their own, answering any message box through Ui.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvteRel.Comm.App;
using EvteRel.Comm.Link;
using EvteRel.Controls.Sensors;
using EvteRel.Controls.Xmits;
using EvteRel.Xmits;
using EvteRel.DeviceLookup;
using EvteRel.Sensors;
using EvteRel.Utils;
using Xunit;

namespace EvteRel.Tests
{
    public class LinkRuleTests
    {
        [Fact]
        public void CrcIsTheModbusCrc16()
        {
            // 0x4B37 is the standard check value of CRC-16/MODBUS for the ASCII digits "123456789"
            // with an initial value of 0xFFFF.
            Assert.Equal(0x4B37, new Crc16().ComputeChecksum(Encoding.ASCII.GetBytes("123456789"), 0, 9, 0xffff));
        }

        [Fact]
        public void PacketsAreFramedEscapedAndUnescapedBack()
        {
            LinkBasic link = new LinkBasic();
            // The data holds 0x10 twice and a 0x03 right after the first 0x10, so escaping is
            // needed to keep it from ending the frame early.
            byte[] data = { 0x41, 0x10, 0x03, 0x10 };

            byte[] first = link.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, data);
            // A second packet from the same LinkBasic takes the next sequence number: byte 2 is 1
            // in the first packet and 2 here.
            byte[] packet = link.MakePacket(LinkOpcode.OPCODE_APP_LOOKUP, data);

            // The frame opens with the pair 0x10 0x02, followed by the sequence number 1.
            Assert.Equal(new byte[] { 0x10, 0x02, 0x01, 0x00, 12, 4, 0 }, first.Take(7));
            Assert.Equal(2, packet[2]);
            Assert.Equal(new byte[] { 0x10, 0x03 }, packet.Skip(packet.Length - 2));
            // The end pair 0x10 0x03 must appear only once, at the end. Inside the data, every
            // 0x10 is followed by 0x00, so 0x10 0x03 becomes 0x10 0x00 0x03.
            Assert.Equal(1, Converter.GetString(packet).Split(new[] { "\x10\x03" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(new byte[] { 0x41, 0x10, 0x00, 0x03, 0x10, 0x00 }, packet.Skip(7).Take(6));

            // Unescaping removes the added 0x00 bytes, giving back the original 4 data bytes.
            byte[] plain = link.UnscapePacket(packet, 0x10);
            Assert.Equal(data, link.GetPayloadData(plain));
            // The CRC covers the 9 bytes from index 2 to 10 (the header after the start pair, then
            // the 4 data bytes) and is stored at indexes 11 and 12.
            Assert.Equal(new Crc16().ComputeChecksumBytes(plain, 2, 9, 0xffff), plain.Skip(11).Take(2));
        }

        // An answer as the program reads it: framed, then unescaped
        static byte[] Answer(LinkBasic link, LinkOpcode op, byte[] data)
        {
            // Escaping and then unescaping gives the plain form that the check methods expect.
            return link.UnscapePacket(link.MakePacket(op, data), 0x10);
        }

        [Fact]
        public void SyncAndFirmwareChecksRefuseMalformedPackets()
        {
            LinkBasic link = new LinkBasic();
            byte[] sync = Answer(link, LinkOpcode.OPCODE_SYNC, new byte[] { 0 });
            // CheckSync accepts only a sync opcode with a one-byte payload. Null, a copy cut to 11
            // bytes, a two-byte payload and another opcode are all refused.
            Assert.True(link.CheckSync(sync));
            Assert.False(link.CheckSync(null));
            Assert.False(link.CheckSync(sync.Take(11).ToArray()));
            Assert.False(link.CheckSync(Answer(link, LinkOpcode.OPCODE_SYNC, new byte[] { 0, 0 })));
            Assert.False(link.CheckSync(Answer(link, LinkOpcode.OPCODE_APP_INFO, new byte[] { 0 })));

            // An update request is accepted only with an empty payload.
            Assert.True(link.CheckFWUPRequest(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_REQUEST, null)));
            Assert.False(link.CheckFWUPRequest(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_REQUEST, new byte[] { 1 })));

            int packetNumber, offset;
            Assert.True(link.FWUPPacketCheck(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_PACKET, new byte[] { 1 }), out packetNumber, out offset));
            // This nine-byte payload is refused, yet the numbers are still filled in. The pair 0,
            // 3 gives packet 3, and bytes 0x58, 0x02 give offset 0x0258 = 600 in little-endian
            // order.
            Assert.False(link.FWUPPacketCheck(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_PACKET, new byte[] { 0, 3, 0, 0, 0, 0x58, 2, 0, 0 }), out packetNumber, out offset));
            Assert.Equal(3, packetNumber);
            Assert.Equal(600, offset);
            Assert.False(link.FWUPPacketCheck(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_CONFIRM, new byte[] { 1 }), out packetNumber, out offset));
            // With the wrong opcode, packetNumber is set to -1.
            Assert.Equal(-1, packetNumber);

            Assert.True(link.FWUPConfirmCheck(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_CONFIRM, null)));
            Assert.False(link.FWUPConfirmCheck(Answer(link, LinkOpcode.OPCODE_FW_UPDATE_CONFIRM, new byte[] { 1 })));

            Data.DeviceID id;
            // A device-info packet of 20 zero bytes, passed without unescaping, is refused.
            Assert.False(link.CheckDeviceID(link.MakePacket(LinkOpcode.OPCODE_DEVICE_INFO, new byte[20]), out id));
        }

        [Fact]
        public void FirmwarePacketsLeaveRoomForTheEscapes()
        {
            LinkBasic link = new LinkBasic();
            // The file begins with ten escape bytes, and each of them takes two bytes once
            // escaped.
            byte[] file = Enumerable.Repeat((byte)0x10, 10).Concat(new byte[30]).ToArray();
            byte[] packet;
            int sent;

            // With a limit of 20, only the 10 escape bytes fit, because escaping doubles each of
            // them. In the payload, the file data comes after 4 leading bytes.
            Assert.True(link.FWUPPacket(file, 0, 0, 20, out packet, out sent));
            Assert.Equal(10, sent);
            Assert.Equal(file.Skip(0).Take(10), link.GetPayloadData(link.UnscapePacket(packet, 0x10)).Skip(4));
            // An offset at the end of the file leaves nothing to send, so the call returns false.
            Assert.False(link.FWUPPacket(file, 1, file.Length, 20, out packet, out sent));
        }
    }

    public class LookupRuleTests
    {
        [Fact]
        public void CommandsAreBuiltWithSanitizedValuesInPacketsOfTheGivenSize()
        {
            // Only the getters are used here. The first value holds a quote, a CR and an LF, and
            // all three must be removed.
            DeviceLookupSetGet[] table =
            {
                new DeviceLookupSetGet("label", null, () => "po\"co\r\n1"),
                new DeviceLookupSetGet("unit", null, () => "mca")
            };

            // The sanitized value is quoted, and the card number 2 follows the verb.
            Assert.Equal("set 2 label \"poco1\"\nset 2 unit \"mca\"\n", Encoding.ASCII.GetString(ParamLookupCmds.WriteAll(SensorCard.Card2, table, 200).Single()));
            // A limit of 5 bytes is smaller than either read, so each of the two reads becomes its
            // own command.
            Assert.Equal(2, ParamLookupCmds.ReadAll(table, 5).Count);
            // The two lines take 20 and 17 bytes. Together they need 37, more than 30, so they are
            // split into two commands.
            Assert.Equal(new[] { 20, 17 }, ParamLookupCmds.WriteAll(SensorCard.Card2, table, 30).Select(cmd => cmd.Length));
            Assert.Equal("stb 4 unit \"mca\"\n", Encoding.ASCII.GetString(ParamLookupCmds.Strobe(SensorCard.Card4, table[1], 200)));
            // The trailing newline of the input is dropped before the value is quoted.
            Assert.Equal("set datetime \"01/02/26:03:04:05\"\n", Encoding.ASCII.GetString(ParamLookupCmds.WriteDateTime("01/02/26:03:04:05\n")));
        }

        [Fact]
        public void AnswersAreParsedAndInvalidOnesIgnored()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            DeviceLookupSet[] table =
            {
                new DeviceLookupSet("label", v => values["label"] = v),
                new DeviceLookupSet("slope", v => values["slope"] = v)
            };

            // A read answer applies only "name get:" lines whose name is in the table. "other" is
            // unknown and the "slope set:" line has the wrong verb, so neither is applied.
            ParamLookupCmds.ParseReadResponse(Encoding.ASCII.GetBytes("label get: \"P 1\"\nother get: \"x\"\nslope set: \"9\"\n"), table);
            Assert.Equal(new Dictionary<string, string>() { { "label", "P 1" } }, values);

            // A value of "invalid" is skipped, so the label keeps "P 1" while the slope takes 2.5.
            ParamLookupCmds.ParseWriteResponse(Encoding.ASCII.GetBytes("label set: invalid\nslope set: \"2.5\"\n"), table);
            Assert.Equal("P 1", values["label"]);
            Assert.Equal("2.5", values["slope"]);
            ParamLookupCmds.ParseWriteResponse(Encoding.ASCII.GetBytes("label set: \"P 2\"\n"), table);
            Assert.Equal("P 2", values["label"]);

            // A strobe answer sets its own entry from the "stb:" line, even when the value is
            // "error".
            ParamLookupCmds.ParseStrobeResponse(Encoding.ASCII.GetBytes("stb: \"error\"\n"), table[0]);
            Assert.Equal("error", values["label"]);

            // A save answer counts only when it is exactly "saved" followed by a newline.
            Assert.True(ParamLookupCmds.CheckSaveReponse("saved\n"));
            Assert.False(ParamLookupCmds.CheckSaveReponse("saved"));
            Assert.False(ParamLookupCmds.CheckSaveReponse("label set: invalid\n"));
        }
    }

    public class ControlRuleTests
    {
        [Fact]
        public void AnalogRangeFollowsSlopeAndOffset()
        {
            using (AnalogControl analog = new AnalogControl())
            {
                // This slope and offset pair names the "1 bar para mca" range, and any other pair
                // gives "Outro".
                analog.SetSlope("637.34");
                analog.SetOffset("-2.549");
                Assert.Equal("1 bar para mca", analog.GetRange());

                analog.SetSlope("100");
                analog.SetOffset("0");
                Assert.Equal("Outro", analog.GetRange());

                ComboBox range = Ui.Field<ComboBox>(analog, "range_cb");
                // Choosing "10 mca" writes its pair, slope 625 and offset -2.5, and locks the
                // slope box.
                range.SelectedItem = "10 mca";
                Assert.Equal("625", analog.GetSlope());
                Assert.Equal("-2.5", analog.GetOffset());
                Assert.True(Ui.Field<TextBox>(analog, "slope_tb").ReadOnly);
            }
        }

        [Fact]
        public void LoraNeedsHexadecimalKeysAndADeviceId()
        {
            using (XmitSelectControl xmit = new XmitSelectControl())
            {
                xmit.SetXmitType(XmitType.Lora);
                // The cases are: hex keys in mixed case, a non-hex "0G", an empty application key
                // and an empty device ID.
                foreach (var c in new[] { ("0aF9", "B1", "dev", true), ("0G", "B1", "dev", false), ("0a", "", "dev", false), ("0a", "B1", "", false) })
                {
                    xmit.lora1.SetNetworkKey(c.Item1);
                    xmit.lora1.SetApplicationKey(c.Item2);
                    xmit.lora1.SetDeviceID(c.Item3);
                    // A message box is answered only for failing cases, since a failed validation
                    // shows one and would otherwise block this call.
                    if (!c.Item4)
                        Ui.AnswerMessageBox(DialogResult.OK);
                    Assert.Equal(c.Item4, xmit.ValidateFields());
                }

                // With no transmitter selected, there is nothing to validate.
                xmit.SetXmitType(XmitType.None);
                Assert.True(xmit.ValidateFields());
            }
        }

        [Fact]
        public void CounterWriteRefusesNonNumbersAndValuesOverAMillion()
        {
            // The channel is put on a shown form because PerformClick does nothing on a button
            // that cannot be selected.
            using (Form form = new Form())
            {
                DigitalChannelControl channel = new DigitalChannelControl();
                form.Controls.Add(channel);
                form.Show();
                bool sent = false;
                // The handler only sets sent, so if sent stays false, neither refused value
                // reached it.
                channel.SetWriteCounterButtonClick((sender, e, get, set) => sent = true);
                channel.SetDigitalEnabled(true);
                Button write = Ui.Field<Button>(channel, "btn_writecounter");
                TextBox counter = Ui.Field<TextBox>(channel, "txt_writecounter");

                // The cases are an empty text and 1000001, one over the limit. Each must show its
                // own message.
                foreach (var c in new[] { new { value = "", message = "Número inválido!" }, new { value = "1000001", message = "Número maior do que 1000000!" } })
                {
                    string message = null;
                    counter.Text = c.value;
                    Ui.AnswerMessageBox(DialogResult.OK, text => message = text);
                    write.PerformClick();
                    Assert.Equal(c.message, message);
                }

                Assert.False(sent);
            }
        }
    }
}

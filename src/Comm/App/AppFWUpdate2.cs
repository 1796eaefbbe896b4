/*
 * Finds, checks and uploads a firmware image. CheckFWUpdateAv builds the expected file path from
 * the device's product, hardware and firmware version and reads that file. CheckFirmware looks in
 * a file's first FWBOOT_OFFSET bytes for a fixed marker together with product and hardware text.
 * UpdateRequest runs a blocking state machine: it loads the image without those leading bytes,
 * asks the device to accept the update, sends packets sized by the interface, and then sends a
 * confirmation followed by a reset. When packets go unanswered, it ends the update instead of
 * reconnecting.
 */
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Data;
using EvteRel.Utils;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EvteRel.Comm.App
{
    static class AppFWUpdate2
    {
        /// <summary>
        /// States of UpdateRequest's loop; the switch ends the call by returning from inside a
        /// case, never by leaving the loop.
        /// </summary>
        private enum PROGRAM_STATE {
            CHECKING_UP_AV,
            STARTING_UP,
            SENDING_PACKETS,
            VERIFYING_UP
        };
        /// <summary>
        /// Static, so UpdateRequest sets it back to CHECKING_UP_AV on entry; the buffers and
        /// counters below are also shared by every call.
        /// </summary>
        static PROGRAM_STATE state = PROGRAM_STATE.CHECKING_UP_AV;

        /// <summary>
        /// Image bytes after the first FWBOOT_OFFSET bytes of the file; its length is both the 100%
        /// mark and the end-of-sending test.
        /// </summary>
        static byte[] fwup_file;

        static byte[] data_sent;
        static byte[] data_received;

        /// <summary>
        /// Next packet index and next byte offset in fwup_file; zeroed when the device accepts,
        /// rewound when it asks for a resend.
        /// </summary>
        static int packet_number;
        static int total_sent;
        /// <summary>
        /// On a failed FWUPPacketCheck, a value of 0 or more means the device asked for that packet
        /// again.
        /// </summary>
        static int response_pkt_num;
        /// <summary>
        /// Bytes carried by the packet just built; added to total_sent only after a good reply.
        /// </summary>
        static int length_sending;

        /// <summary>
        /// Reads only the first FWBOOT_OFFSET bytes, the part UpdateRequest later drops, and turns
        /// them into text. Returns true only if the fixed marker, Product and HWVersion all occur
        /// in that text, in any order. A file shorter than the offset is checked as far as it goes,
        /// and a missing or unreadable file gives false.
        /// </summary>
        public static bool CheckFirmware(string Product, string HWVersion, string file_path)
        {
            try
            {
                BinaryReader fs = new BinaryReader(new FileStream(file_path, FileMode.Open));

                string partial_file = Converter.GetString(fs.ReadBytes(Constants.FWBOOT_OFFSET));
                fs.Close();

                if ((partial_file.IndexOf("VyMpzbq12rv5qAb") >= 0) &&
                    (partial_file.IndexOf(Product) >= 0) &&
                    (partial_file.IndexOf(HWVersion) >= 0))
                    return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Blocks until the upload ends and reports only through the callbacks. retries (3) is
        /// shared by refused requests and failed confirmations, while packet_retries (4), a local
        /// reset on each call, limits failed packet replies.
        /// </summary>
        public static void UpdateRequest(ComInterface com_interface, LinkBasic slink, string file_path, SetProgressCB progress_cb, SetStringCB status_cb, SetStringCB terminal_cb)
        {
            // Reset once the file loads, so the reported minutes cover the last load through the
            // confirmation.
            DateTime start = DateTime.Now;
            int retries = 3;
            int packet_retries = 4;

            state = PROGRAM_STATE.CHECKING_UP_AV;

            while (true)
            {
                switch (state)
                {
                    // Searching for firmware
                    case PROGRAM_STATE.CHECKING_UP_AV:

                        BinaryReader fs = null;
                        try
                        {
                            // A missing file, a read error or a file shorter than FWBOOT_OFFSET
                            // (negative array size) throws into the catch, which logs the message
                            // and ends the update.
                            fs = new BinaryReader(new FileStream(file_path, FileMode.Open));
                            FileInfo fileInfo = new FileInfo(file_path);

                            byte[] entire_file = fs.ReadBytes((int)fileInfo.Length);

                            // Discard signature
                            fwup_file = new byte[entire_file.Length - Constants.FWBOOT_OFFSET];
                            Array.Copy(entire_file, Constants.FWBOOT_OFFSET, fwup_file, 0, entire_file.Length - Constants.FWBOOT_OFFSET);

                            terminal_cb("* Nova versão de firmware encontrada. Preparando para atualizar...\r\n");

                            state = PROGRAM_STATE.STARTING_UP;

                            start = DateTime.Now;
                        }
                        catch (Exception ex)
                        {
                            terminal_cb("* Não foi possivel abrir o arquivo.\r\nException: " + ex.Message + "\r\n");
                            return;
                        }
                        finally
                        {
                            // Closing the reader also closes the FileStream it wraps, whether
                            // loading succeeded or not.
                            if (fs != null)
                                fs.Close();
                        }
                        break;

                    // Sending upgrade packet
                    case PROGRAM_STATE.STARTING_UP:
                        // Rebuilt from fwup_file each time this state runs, including after a
                        // reload from CHECKING_UP_AV.
                        data_sent = slink.FWUPRequest(fwup_file);

                        // Clear, send and read run under one lock so no other code locking the
                        // same object can interleave traffic; Clear drops stale bytes before the
                        // request.
                        lock (com_interface)
                        {
                            com_interface.Clear();
                            com_interface.Send(data_sent);

                            terminal_cb("-> Pacote enviado: " + Converter.BytesToHex(data_sent) + "\r\n");
                            // Waits up to InterfaceTimeout(3000) for the DLE ETX pair, then passes
                            // the bytes through UnscapePacket before CheckFWUPRequest judges them.
                            data_received = slink.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(3000), true), ProtocolConstants.ASCII_DLE);
                        }

                        terminal_cb("-> Pacote recebido: " + Converter.BytesToHex(data_received) + "\r\n");

                        if (slink.CheckFWUPRequest(data_received))
                        {
                            terminal_cb("* Requisição de atualização de firmware aceita. Atualizando...\r\n");

                            total_sent = 0;
                            packet_number = 0;

                            state = PROGRAM_STATE.SENDING_PACKETS;
                        }
                        else
                        {
                            terminal_cb("* Requisição de atualização de firmware negada.\r\n");
                            // With retries at 0 the update ends without asking; otherwise each Yes
                            // spends one retry and resends the request.
                            if (retries == 0 || MessageBox.Show("Requisição de atualização de firmware negada. Deseja tentar novamente?", "Tentar novamente?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                return;
                            retries--;
                        }
                        break;

                    // Sending packets
                    case PROGRAM_STATE.SENDING_PACKETS:
                        // FWUPPacket builds the packet starting at total_sent, capped by
                        // GetPacketMaxSize, and returns false when it builds none.
                        if (slink.FWUPPacket(fwup_file, packet_number, total_sent, com_interface.GetPacketMaxSize(), out data_sent, out length_sending))
                        {
                            terminal_cb("* Enviando pacote do firmware numero " + (packet_number) + ". Total de bytes enviado: " + (total_sent) + "\r\n");

                            int resend_offset;

                            lock (com_interface)
                            {
                                com_interface.Clear();
                                com_interface.Send(data_sent);

                                data_received = com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(3000), true);
                            }

                            data_received = slink.UnscapePacket(data_received, ProtocolConstants.ASCII_DLE);

                            terminal_cb("-> Pacote recebido: " + Converter.BytesToHex(data_received) + "\r\n");

                            // Se o pacote esta correto
                            if (slink.FWUPPacketCheck(data_received, out response_pkt_num, out resend_offset))
                            {
                                // Only a good reply advances. total_sent 1000 of a 4000-byte image
                                // plus a 500-byte packet gives 1500, and progress 37.5 is
                                // truncated to 37.
                                packet_retries = 4;
                                packet_number++;
                                total_sent += length_sending;

                                progress_cb((int)(100.0 * ((float)total_sent / fwup_file.Length)));
                                status_cb("Atualizando o firmware: " + (int)(100.0 * ((float)total_sent / fwup_file.Length)) + "%");
                            }
                            // Se estive ok e pediu para reenviar
                            else if (response_pkt_num >= 0)
                            {
                                // A failed check naming a packet is a resend request: both
                                // counters rewind to the device's values, and the loop pauses half
                                // of InterfaceTimeout(2000) before rebuilding.
                                total_sent = resend_offset;
                                packet_number = response_pkt_num;
                                packet_retries = 4;

                                terminal_cb("* Requisitando pacote número " + response_pkt_num + "\r\n");

                                Thread.Sleep(com_interface.InterfaceTimeout(2000) / 2);
                            }
                            else if (packet_retries-- == 0)
                            {
                                // The else-if post-decrements, so from 4 the test sees 4, 3, 2, 1,
                                // 0. The fifth failed reply in a row ends the update, and earlier
                                // failures resend the same packet.
                                terminal_cb("* Sem resposta aos pacotes do firmware.\r\n");
                                return;
                            }
                        }
                        else
                        {
                            // No packet built with every byte counted is the normal end; any other
                            // offset means the packet could not be built, so the update stops.
                            if (total_sent == fwup_file.Length)
                            {
                                terminal_cb("* Não há mais pacotes a enviar. Enviando confirmação de atualização.\r\n");

                                state = PROGRAM_STATE.VERIFYING_UP;
                            }
                            else
                            {
                                terminal_cb("* Erro inesperado." + "\r\n");
                                return;
                            }
                        }
                        break;

                    // Sending confirmation message
                    case PROGRAM_STATE.VERIFYING_UP:
                        data_sent = slink.FWUPConfirm();
                        byte confirmation_tries = 4;

                        // Repeats only on an empty reply: confirmation_tries goes 3, 2, 1, 0,
                        // giving at most four sends, and any non-empty reply ends the loop whether
                        // or not it confirms.
                        do
                        {
                            lock (com_interface)
                            {
                                com_interface.Clear();
                                com_interface.Send(data_sent);

                                terminal_cb("-> Pacote enviado: " + Converter.BytesToHex(data_sent) + "\r\n");
                                data_received = slink.UnscapePacket(com_interface.ReadUntil(Converter.GetString(new byte[] { ProtocolConstants.ASCII_DLE, ProtocolConstants.ASCII_ETX }), com_interface.InterfaceTimeout(2000), true), ProtocolConstants.ASCII_DLE);
                            }

                            terminal_cb("-> Pacote recebido: " + Converter.BytesToHex(data_received) + "\r\n");
                        } while ((data_received == null || data_received.Length == 0) && (confirmation_tries = (byte)(confirmation_tries - 1)) > 0);
                        
                        // Check confirmation message
                        if (slink.FWUPConfirmCheck(data_received))
                        {
                            DateTime end = DateTime.Now;

                            // N1 formatting keeps one decimal, so 90 seconds prints as 1.5.
                            terminal_cb("* Upload do firmware realizado com sucesso em " + (end.Subtract(start).TotalMinutes).ToString("N1") + " minutos.\r\n");
                            // The reset is sent without waiting for a reply, and the method
                            // returns right after it.
                            data_sent = slink.Reset();

                            lock (com_interface)
                            {
                                com_interface.Clear();
                                com_interface.Send(data_sent);
                            }

                            terminal_cb("-> Reset enviado: " + Converter.BytesToHex(data_sent) + "\r\n");

                            return;
                        }
                        else
                        {
                            terminal_cb("* Houve um problema na confirmação do upload do firmware.\r\n");
                            // Yes spends a retry and returns to CHECKING_UP_AV, so the file is
                            // read again and everything restarts; No, or no retries left, ends the
                            // update.
                            if (retries > 0)
                            {
                                DialogResult msg = MessageBox.Show("Falha no envio do firmware. Deseja tentar novamente?", "Tentar novamente?", MessageBoxButtons.YesNo);

                                if (msg == DialogResult.Yes)
                                {
                                    terminal_cb("* Tentando novamente...\r\n");
                                    retries--;

                                    state = PROGRAM_STATE.CHECKING_UP_AV;
                                }
                                else if (msg == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The folder is named product-hardware_version and the file
        /// product-hardware_version-FirmwareVersion-MAIN-FW.bin, relative to the current working
        /// directory. file_path is assigned before the try, so callers get it even when the result
        /// is false. The whole file is read and handed to CheckFW, and a missing or unreadable file
        /// gives false.
        /// </summary>
        public static bool CheckFWUpdateAv(DeviceID deviceID, AppID appID, out string file_path)
        {
            string hw_version = deviceID.product + '-' + deviceID.hardware_version;

            string name = deviceID.product + '-' + deviceID.hardware_version + '-' + appID.FirmwareVersion + "-MAIN-FW.bin";
            file_path = ".\\" + hw_version + "\\" + name;

            try
            {
                BinaryReader fs = new BinaryReader(new FileStream(file_path, FileMode.Open));
                FileInfo fileInfo = new FileInfo(file_path);

                byte[] entire_file = fs.ReadBytes((int)fileInfo.Length);

                fs.Close();

                return CheckFW(entire_file);
            }
            catch { }
            return false;
        }

        public static bool CheckFW(byte[] entire_file)
        {
            return true;
        }
    }
}

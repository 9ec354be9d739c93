/*
 * Drives a serial-attached display controller from a WinForms window. It opens the chosen port,
 * asks the device for its module name, packs a picture into 4-bit-per-pixel data and streams it in
 * 8192-byte packets to the panel, flash or SD card, and sends one-shot commands. Outgoing commands
 * are byte arrays built in G_Sent_customer_data and written by sent_customer_cmd. Replies framed
 * as 0x55 0xAA are reassembled by read_data on the UI thread. G_fb_cmd and G_fb_name record the
 * reply each command expects, and you_have_feedback uses that name to queue the next step, so a
 * multi-packet transfer advances one reply at a time.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Media;
using System.Drawing;

using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Authenticators.OAuth2;

namespace E6_WF_Display_Tool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Parameterless delegate used with BeginInvoke to queue the next protocol step on the UI
        /// message loop. The step then runs after the current reply handler has returned and
        /// cleared G_fb_cmd.
        /// </summary>
        public delegate void MyInvoke();

        /// <summary>
        /// Text payload of the last 0x55 0xAA reply, or the raw bytes of a reply without that
        /// header read as text. A plain OK leaves it as an empty string. It is read by
        /// check_device_start, check_driver_msg and the Get_ cases in you_have_feedback.
        /// </summary>
        private string G_getRepotData;
        private byte[] G_getOctonary_byte;
        private byte[] G_getOctonary_byte_R;
        private byte[] G_Sent_start;
        private byte G_Sent_cmd;
        private byte[] G_Sent_data;
        private byte[] G_Sent_customer_data;
        /// <summary>
        /// Length of the packet in G_Sent_customer_data that sent_customer_cmd writes, set by every
        /// command builder just before writing. Image_To_Octonary also overwrites it with the
        /// packed image size, so it holds a packet length only right after a builder runs.
        /// </summary>
        private int G_byte_num;
        private string G_Sent_data_Cnt;
        /// <summary>
        /// Set to 1 while a reply is awaited, with G_fb_name naming the step. you_have_feedback
        /// acts only while it is 1, and each handled case sets it back to 0, so a reply with no
        /// pending step is ignored.
        /// </summary>
        private int G_fb_cmd;
        private string G_fb_name;
        private int G_com_byte_num;

        private char[] G_t_data;
        /// <summary>
        /// Bitmap of the last loaded picture. It is the same object shown in image_box, and
        /// Image_to_buffer disposes it before loading the next one.
        /// </summary>
        private Bitmap G_bimage;
        /// <summary>
        /// Packed image exactly as Image_To_Octonary returned it, before any reordering.
        /// </summary>
        private byte[] G_byte_image_o;
        /// <summary>
        /// Byte stream the image senders read from, starting at offset G_sign_add. For both
        /// accepted image sizes it is the reordered form of G_byte_image_o.
        /// </summary>
        private byte[] G_byte_image;
        private byte[] G_byte_image_R;
        private int G_height;
        private int G_width;
        /// <summary>
        /// Bytes parsed from a loaded hex text file by StringToByteArray or
        /// StringToByteArray_FullWF.
        /// </summary>
        private byte[] G_Sent_data_read;

        byte G_start_add1;
        byte G_start_add2;
        byte G_start_add_change;

        /// <summary>
        /// Device codes stored in G_Device. check_device_start maps each module-name reply to one
        /// of these codes, and update_device_name maps the code back to a label.
        /// </summary>
        const int ED020OC4 = 4;
        const int ED020OC5 = 5;
        const int WF29KWR = 6;
        const int WF42KWR = 7;
        const int WF00KWR = 8;
        const int WF73KWR = 9;

        /// <summary>
        /// Code of the connected module. It starts as WF00KWR, and check_device_start falls back to
        /// it for any unrecognised name. It is static, so every Form1 instance shares it.
        /// </summary>
        static int G_Device = WF00KWR;

        /// <summary>
        /// The one serial port. connect_bt_Click replaces this object after a failed open, so code
        /// must read the field each time instead of keeping a reference.
        /// </summary>
        SerialPort comport = new SerialPort();
        int G_sent_feedback_check = 0;

        int G_image_msb = 0;
        /// <summary>
        /// Bytes of the image still to send. Each chunk step lowers it, and a sender switches to
        /// the final short packet once it drops below 8192.
        /// </summary>
        int G_image_cnt_num = 0;
        int G_image_cnt_num2 = 0;
        int G_image_cnt_num_R = 0;
        /// <summary>
        /// Offset into G_byte_image of the next chunk. It is reset to 0 before a transfer starts
        /// and raised by each chunk's size.
        /// </summary>
        int G_sign_add = 0;

        int G_msg_type = 0;

        int MasterOrSlave = 0;
        /// <summary>
        /// 1 when the packet being sent is the last, short one, and 0 for a full one. sendImageToSD
        /// sets it to 1 for every packet.
        /// </summary>
        int Img_min = 0;
        byte img_size_DL = 0;
        byte img_size_DH = 0;
        int img_size_num_finsh = 0;

        int G_error_cnt = 0;

        int cascade_dummy_S = 0;
        int cascade_dummy_data1 = 0;
        int cascade_dummy_data2 = 0;
        int cascade_dummy_MOD = 0;

        /// <summary>
        /// Whole last packet as received, header included. save_read_data writes this array to
        /// disk.
        /// </summary>
        byte[] G_getRepotData_byte = null;
        /// <summary>
        /// Bytes held back while a framed reply is still incomplete. It is emptied once a packet is
        /// handled and on every connect, so a stale fragment is never joined to a new reply.
        /// </summary>
        byte[] G_getRepotData_part = new byte[0];

        byte[] G_TempgetRepotData_byte1 = new byte[1024];
        byte[] G_TempgetRepotData_byte2 = new byte[1024];
        byte[] G_TempgetRepotData_byte3 = new byte[1024];
        byte[] G_TempgetRepotData_byte4 = new byte[1024];

        /// <summary>
        /// Two 7-byte tables filled by Image_address_Calculation for the 960000-byte and
        /// 1843200-byte image sizes.
        /// </summary>
        byte[] img_add_srart_1 = new byte[7];
        byte[] img_add_srart_2 = new byte[7];
        byte[] img_data_buffur1 = new byte[2048];

        /// <summary>
        /// Set back to 0 after a flash dump has been saved.
        /// </summary>
        int feedback_formate = 0;
        byte[] G_fd_data = new byte[1027];

        /// <summary>
        /// 1 when a flash erase should be followed by writing the loaded image (Write button), 0
        /// when only the erase is wanted (DEL button). The Erease_..._Done cases in
        /// you_have_feedback check it.
        /// </summary>
        int sendImageAfterErease = 0;
        int Img_clear = 2;

        /// <summary>
        /// Selects the conversion path in Image_to_ByteArray. check_device_start sets "KWR", but
        /// Load_Image_bt_Click sets "KW" right before converting, which selects the colour path.
        /// </summary>
        string KWR_check = "KWR";
        /// <summary>
        /// In the two-level conversion path, swaps which of the two pixel classes is written as 1.
        /// </summary>
        bool KW_0R_1 = false;

        /// <summary>
        /// Fixed payload for write_wf_test_cmd. That method copies the first 1503 entries into its
        /// packet and sums them for the checksum.
        /// </summary>
        byte[] testWF = new byte[] {
            0, 40, 40, 60, 70, 20, 3,
            239, 111, 255, 67, 255, 255, 239, 255, 255, 255, 239, 239, 111, 255, 190, 127, 255, 63, 127, 190, 255, 173, 63, 111, 255,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 111, 255, 127, 191, 255, 175, 76, 255, 255, 239, 239, 111, 255, 127, 255, 255, 0,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255,
            239, 253, 255, 134, 53, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            103, 247, 127, 47, 111, 61, 127, 62, 255, 189, 239, 255, 255, 142, 118, 93, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            239, 247, 255, 216, 109, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            103, 217, 111, 175, 254, 190, 189, 111, 125, 191, 239, 111, 255, 167, 111, 165, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            239, 253, 255, 115, 207, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            241, 253, 181, 191, 255, 237, 253, 111, 125, 47, 239, 253, 255, 185, 125, 255, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            239, 253, 255, 110, 218, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            241, 243, 174, 111, 255, 124, 229, 255, 255, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255,
            239, 247, 255, 232, 93, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            213, 182, 127, 125, 255, 189, 239, 239, 62, 111, 239, 255, 255, 0, 91, 255, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            239, 247, 255, 201, 124, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            244, 247, 127, 62, 255, 126, 111, 174, 255, 175, 239, 255, 255, 226, 255, 255, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            239, 253, 255, 10, 189, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 76, 255, 255, 239, 239, 255, 255, 127, 255, 255, 0,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255,
            239, 251, 255, 67, 255, 255, 239, 255, 255, 255, 239, 239, 187, 187, 190, 127, 255, 63, 127, 190, 255, 173, 63, 185, 251,
            127, 127, 255, 239, 110, 255, 255, 239, 239, 215, 255, 127, 191, 255, 175, 255, 255, 255, 255, 239,
            225, 241, 253, 111, 141, 190, 150, 175, 255, 239,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
            255
        };

        public Form1()
        {
            InitializeComponent();
            // Reception is hooked before any port opens. The handler stays attached because the
            // same SerialPort object is reused across connect and disconnect.
            comport.DataReceived += new SerialDataReceivedEventHandler(read_data);
            // The Mono.Runtime type exists only under the Mono runtime, so this branch runs only
            // there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono never raises DataReceived: poll the port instead
                System.Windows.Forms.Timer tmrMonoReadData = new System.Windows.Forms.Timer(this.components);
                // A 10 ms UI timer reads whatever bytes have arrived. It already runs on the UI
                // thread, so read_data skips its BeginInvoke and handles the bytes directly.
                tmrMonoReadData.Interval = 10;
                tmrMonoReadData.Tick += delegate
                {
                    // Passes null event args, which read_data never reads.
                    if (comport.IsOpen && comport.BytesToRead > 0) read_data(comport, null);
                };
                tmrMonoReadData.Start();
            }
        }

        /// <summary>
        /// Runs on every tick of tmrCheckComPorts (every 500 ms, as set in the designer), so the
        /// drop-down follows ports being plugged in or removed.
        /// </summary>
        private void tmrCheckComPorts_Tick(object sender, EventArgs e)
        {
            RefreshComPortList();
        }

        private void RefreshComPortList()
        {
            // Determain if the list of com port names has changed since last checked
            string selected = RefreshComPortList(com_port.Items.Cast<string>(), com_port.SelectedItem as string, comport.IsOpen);

            // If there was an update, then update the control showing the user the list of port names
            if (!String.IsNullOrEmpty(selected))
            {
                // A non-empty result means the set of ports changed, so the list is rebuilt and
                // the chosen name selected. A null result leaves the user's current choice alone.
                com_port.Items.Clear();
                com_port.Items.AddRange(OrderedPortNames());
                com_port.SelectedItem = selected;
            }
        }

        /// <summary>
        /// Sorts port names by the number after the first three characters, so COM2 comes before
        /// COM10. Names that are too short, or not numeric there, sort as 0 and come ahead of the
        /// numbered ones.
        /// </summary>
        private string[] OrderedPortNames()
        {
            // Just a placeholder for a successful parsing of a string to an integer
            int num;

            // Order the serial port names in numberic order (if possible)
            return System.IO.Ports.SerialPort.GetPortNames().OrderBy(a => a.Length > 3 && int.TryParse(a.Substring(3), out num) ? num : 0).ToArray();
        }

        /// <summary>
        /// Compares the names last shown with the current ones in both directions using Except, so
        /// a port that appeared and a port that vanished both count as a change. Returns null when
        /// nothing changed, otherwise the name to select. Example: shown {COM1, COM3}, now {COM1,
        /// COM3, COM7}, port closed: COM7 is the added port and is chosen.
        /// </summary>
        private string RefreshComPortList(IEnumerable<string> PreviousPortNames, string CurrentSelection, bool PortOpen)
        {
            // Create a return variable to hold the port name that should be selected after refreshing the list
            string newselection = null;

            // Get the list of com port names
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();

            // Determain if anything changed in the list of com ports
            bool updated = PreviousPortNames.Except(ports).Count() > 0 || ports.Except(PreviousPortNames).Count() > 0;

            // If there is a change in the port list, process the changes
            if (updated)
            {
                // Repopulate the list of available com ports in numberic order (if possible)
                ports = OrderedPortNames();

                // Take note of which new ports were added (if one was). This may be selected later
                string addedport = System.IO.Ports.SerialPort.GetPortNames().Except(PreviousPortNames).OrderBy(a => a).LastOrDefault();

                // Figure out which port should be selected in the com port list
                if (PortOpen)
                {
                    // With the port open, the selection in use is kept while it still exists, so a
                    // connected port is not switched away when an unrelated device is plugged in.
                    if (ports.Contains(CurrentSelection)) newselection = CurrentSelection;
                    else if (!String.IsNullOrEmpty(addedport)) newselection = addedport;
                    else newselection = ports.LastOrDefault();
                }
                else
                {
                    // With the port closed, a newly added port wins over the old choice. If
                    // nothing was added and the old choice is gone, the last port in numeric order
                    // is used, or null when no ports remain.
                    if (!String.IsNullOrEmpty(addedport)) newselection = addedport;
                    else if (ports.Contains(CurrentSelection)) newselection = CurrentSelection;
                    else newselection = ports.LastOrDefault();
                }
            }

            return newselection;
        }

        /// <summary>
        /// Recomputes which image and command controls are usable from the current state: port open
        /// or closed, panel size, Flash or SD choice, and whether a picture is loaded. Everything
        /// is switched off first and then turned back on by rule, so it can be called after any
        /// change without tracking the earlier state.
        /// </summary>
        private void EnableControls()
        {
            com_port.Enabled = false;
            Write_Image_bt.Enabled = false;
            Write_Image_bt.Visible = false;
            image_sel.Enabled = false;
            Load_Image_bt.Enabled = false;
            Remove_Image_bt.Visible = false;
            Remove_Image_bt.Enabled = false;
            Display_Image_bt.Visible = false;
            Display_Image_bt.Enabled = false;
            display_color_bt.Enabled = false;
            checkBox_readSDNoDisplay.Enabled= false;
            checkBox_readSDNoDisplay.Visible = false;
            os_par_bt.Enabled = false;
            // Loading a picture needs a panel size, because Image_address_Calculation accepts only
            // an image size that matches the checked size.
            if (checkBox312.Checked || checkBox133.Checked)
            {
                Load_Image_bt.Enabled = true;
            }
            // Commands that talk to the device need an open port. With the port closed, only the
            // port picker is enabled again.
            if (comport.IsOpen)
            {
                display_color_bt.Enabled = true;
                os_par_bt.Enabled = true;


                // With a storage target chosen, the slot list is rebuilt and slot 1 is selected.
                // It holds 255 slots for SD, 15 for flash with 13.3" checked, and 5 otherwise.
                if (checkBoxSD.Checked || checkBoxFlash.Checked)
                {
                    
                    image_sel.Enabled = true;
                    image_sel.Items.Clear();
                    String[] imageN = null;

                    // Write, DEL and Send To EPD appear only after a picture is loaded; a non-null
                    // image_box.Image is the sign of a loaded picture.
                    if (image_box.Image != null)
                    {
                        Remove_Image_bt.Enabled = true;
                        Remove_Image_bt.Visible = true;
                        Write_Image_bt.Enabled = true;
                        Write_Image_bt.Visible= true;
                        Display_Image_bt.Enabled = true;
                        Display_Image_bt.Visible= true;
                    }

                    if (checkBoxSD.Checked)
                    {
                        // The no-display option belongs to reading from SD, so it is offered only
                        // for SD with a picture loaded.
                        if (image_box.Image != null)
                        {
                            checkBox_readSDNoDisplay.Enabled = true;
                            checkBox_readSDNoDisplay.Visible = true;
                        }
                        imageN = new String[255];
                        for (int i = 0; i < 255; i++)
                        {
                            imageN[i] = "Image " + (i + 1).ToString();
                        }
                    }
                    else 
                    {
                    if (checkBox133.Checked)
                    {
                        imageN = new String[15];
                        for (int i = 0; i < 15; i++)
                        {
                            imageN[i] = "Image " + (i + 1).ToString();
                        }
                    }
                    else
                    {
                        imageN = new String[5];
                        for (int i = 0; i < 5; i++)
                        {
                            imageN[i] = "Image " + (i + 1).ToString();
                        }
                    }
                    }
                    image_sel.Items.AddRange(imageN);
                    image_sel.SelectedIndex = 0;
                }else if (image_box.Image != null)
                {
                    // Without a storage target, a loaded picture can still be sent straight to the
                    // panel.
                    Display_Image_bt.Enabled = true;
                    Display_Image_bt.Visible = true;
                }

            }
            else
            {
                com_port.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles the connection and tells three states apart. If the port is open, it closes it.
        /// If the port is closed but the button still reads "&amp;disconnect", the port dropped
        /// underneath, so only the labels are reset. Otherwise it opens the chosen port and asks
        /// the device for its module name.
        /// </summary>
        private void connect_bt_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                try
                {
                    comport.Close();
                    device_name.Text = "Device:";
                    connect_bt.Text = "&connect ";
                    textBox1.AppendText("COM port is Disconnect!\r\n");
                }
                catch (System.Exception)
                {
                    // A failure while closing shows the port-unavailable message and ends the
                    // application.
                    MessageBox.Show(this, "Could not open the COM port.  Most likely it is already in use, has been removed, or is unavailable.", "COM Port Unavalible", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
                EnableControls();
            }
            else if (connect_bt.Text == "&disconnect")
            {
                // Reached when the button still reads "&disconnect" but the port is no longer
                // open.
                device_name.Text = "Device:";
                connect_bt.Text = "&connect ";
                textBox1.AppendText("COM port is Disconnected! (From Device)\r\n");
                EnableControls();
            }
            else
            {
                try
                {
                    // The line settings are fixed at 9600 baud, 8 data bits, one stop bit and no
                    // parity.
                    comport.BaudRate = 9600;
                    comport.DataBits = 8;
                    comport.StopBits = System.IO.Ports.StopBits.One;
                    comport.Parity = System.IO.Ports.Parity.None;
                    comport.PortName = com_port.Text;
                    // Drops any fragment kept from an earlier session, so the first reply starts a
                    // fresh packet.
                    G_getRepotData_part = new byte[0];
                    comport.Open();
                    // The button text doubles as connection state, and the middle branch above
                    // relies on it.
                    connect_bt.Text = "&disconnect";
                    textBox1.AppendText("COM port is connected!\r\n");
                }
                catch (Exception ex)
                {
                    // After a failed open, a fresh SerialPort replaces the old one and the receive
                    // handler is attached again, because the new object has no subscribers.
                    comport = new System.IO.Ports.SerialPort();
                    comport.DataReceived += new SerialDataReceivedEventHandler(read_data);
                    MessageBox.Show(this, ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs even when opening failed; sent_customer_cmd writes only while the port is
                // open, so in that case nothing is sent. On success, the Get_Module_Name reply
                // leads to check_device_start and EnableControls.
                sent_to_check_device();
            }
        }

        /// <summary>
        /// Gathers incoming bytes into whole packets and decodes the reply frame: 0x55 0xAA, a
        /// status byte, a big-endian data length in bytes 3 and 4, and data from byte 5. Status
        /// 0x00 and 0x01 mean success and call you_have_feedback. The 0xE0 to 0xE8 codes show an
        /// error box instead, so G_fb_cmd stays 1 and a multi-step transfer stops there.
        /// </summary>
        private void read_data(object sender, SerialDataReceivedEventArgs e)
        {
                // The serial event fires on a pool thread. Re-posting to the UI thread makes all
                // parsing, and the fields it shares, run on the same thread as the button
                // handlers, so no locking is used.
                if (InvokeRequired)
                {
                    BeginInvoke(new SerialDataReceivedEventHandler(read_data), sender, e);
                    return;
                }
                // A queued call can run after the port was closed, and then nothing is read.
                if (!comport.IsOpen) return;

                G_com_byte_num = comport.BytesToRead;

                display_message("G_com_byte_num=>" + G_com_byte_num.ToString() + "\r\n");
                G_getRepotData = null;

                G_com_byte_num = comport.BytesToRead;
                // New bytes are appended after any held fragment, so a reply split across several
                // events is seen as one array.
                G_getRepotData_byte = new byte[G_getRepotData_part.Length + G_com_byte_num];
                G_getRepotData_part.CopyTo(G_getRepotData_byte, 0);
                comport.Read(G_getRepotData_byte, G_getRepotData_part.Length, G_com_byte_num);
                // From here on G_com_byte_num is the size of the joined packet, not only of the
                // new bytes.
                G_com_byte_num = G_getRepotData_byte.Length;
                // a packet that arrives in pieces waits for the rest
                if (G_com_byte_num == 0 || (G_getRepotData_byte[0] == 0x55 && (G_com_byte_num < 5 || (G_getRepotData_byte[1] == 0xAA && G_com_byte_num < 5 + (G_getRepotData_byte[3] * 256) + G_getRepotData_byte[4]))))
                {
                    // Bytes are held back when there are none, when a leading 0x55 has fewer than
                    // 5 bytes, or when a 55 AA header's 5 + length bytes have not all arrived.
                    // Example: 55 AA 01 00 08 needs 13 bytes, so 9 received bytes wait for the
                    // next event. A packet whose first byte is not 0x55 is never held.
                    G_getRepotData_part = G_getRepotData_byte;
                    return;
                }
                // From here the array is a whole packet, and the fragment buffer starts over
                // empty.
                G_getRepotData_part = new byte[0];
                // Only packets shorter than 256 bytes are decoded; longer ones are only logged.
                if (G_com_byte_num < 0x100)
                {
                    if (G_getRepotData_byte[0] == 0x55 && G_getRepotData_byte[1] == 0xAA)
                    {
                        // Example: length bytes 00 08 give 8 data bytes, copied from indexes 5 to
                        // 12.
                        int rdata_len = (G_getRepotData_byte[3] * 256) + G_getRepotData_byte[4];
                        display_message("rdata_len =>" + rdata_len.ToString() + "\r\n");
                        byte[] rdata_data = new byte[rdata_len];
                        for (int i = 0; i < rdata_len; i++)
                        {
                            rdata_data[i] = G_getRepotData_byte[5 + i];
                        }
                        switch (G_getRepotData_byte[2])
                        {
                            // Plain acknowledgement: the text is set to empty and the pending step
                            // in you_have_feedback runs.
                            case 0x00:
                                display_message("Device Feedback:OK\r\n");
                                G_getRepotData = "";
                                you_have_feedback();
                                break;
                            // Acknowledgement with data: the data is decoded as text in the system
                            // default code page. The module name and the hex value strings used by
                            // the Get_ cases are read from this text.
                            case 0x01:
                                display_message("Device Feedback:OK ＆ return data\r\n");
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                you_have_feedback();
                                break;
                            // The error codes store the data text too, but they never call
                            // you_have_feedback.
                            case 0xE0:
                                G_getRepotData = "";
                                display_message("Device Feedback:(ERROR) Unknow Err\r\n");
                                MessageBox.Show(this, "Unknow Error!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE1:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) CheckSum err\r\n");
                                MessageBox.Show(this, "CheckSum Error!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE2:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) EPD No Vcom!\r\n");
                                MessageBox.Show(this, "EPD No Vcom!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE3:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) OTP Over Flow!\r\n");
                                MessageBox.Show(this, "OTP Over Flow!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE4:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) Driver ID Fail!\r\n");
                                MessageBox.Show(this, "Driver ID Fail!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE5:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) EPD Check Fail!\r\n");
                                MessageBox.Show(this, "EPD Check Fail!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE6:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) SD Mount Error!\r\n");
                                MessageBox.Show(this, "SD Mount Error!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE7:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) SD Operation Error!\r\n");
                                MessageBox.Show(this, "SD Operation Error!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 0xE8:
                                G_getRepotData = System.Text.Encoding.Default.GetString(rdata_data);
                                display_message("Device Feedback:(ERROR) Flash Operation Error!\r\n");
                                MessageBox.Show(this, "Flash Operation Error!", "Device Feedback", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A packet that does not start with 55 AA is shown as text, which includes
                        // every packet whose first byte is not 0x55.
                        G_getRepotData = System.Text.Encoding.Default.GetString(G_getRepotData_byte);
                        display_message("(" + G_sent_feedback_check.ToString() + ")G_getRepotData Echo#" + G_getRepotData + "\r\n");
                    }
                }
                else
                {
                    display_message("(" + G_sent_feedback_check.ToString() + ")G_getRepotData_byte(>=256)\r\n");
                }
            }

        private void check_error()
        {

        }

        /// <summary>
        /// Writes the first G_byte_num bytes of G_Sent_customer_data, so callers must set both
        /// fields first. With the port closed it sends nothing, and a write failure shows a message
        /// and ends the application.
        /// </summary>
        private void sent_customer_cmd()
        {
            if (comport.IsOpen)
            {
                try
                {

                    comport.Write(G_Sent_customer_data, 0, G_byte_num);

                }
                catch (System.Exception)
                {

                    MessageBox.Show(this, "Could not open the COM port.  Most likely it is already in use, has been removed, or is unavailable.", "COM Port Unavalible", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }

            }
        }

        /// <summary>
        /// Appends to the log box through Invoke. Called from the UI thread itself, Invoke runs the
        /// delegate at once.
        /// </summary>
        private void display_message(String message)
        {
            textBox1.Invoke(new EventHandler(delegate
            {
                textBox1.AppendText(message);
            }));

        }

        /// <summary>
        /// Turns hex digits into bytes two characters at a time; for example "1A2B" gives {0x1A,
        /// 0x2B}. It expects an even-length string made only of hex digits.
        /// </summary>
        private byte[] HexStringToByte(string hexString)
        {
            byte[] returnBytes = new byte[hexString.Length / 2];

            for (int i = 0; i < hexString.Length; i += 2)
                returnBytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);

            return returnBytes;
        }

        /// <summary>
        /// Formats each byte as two upper-case hex digits followed by a space, so {0x0A, 0xFF}
        /// gives "0A FF ". StringToByteArray reads this same three-character layout back.
        /// </summary>
        private string ByteArrayToHexString(Byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            return sb.ToString().ToUpper();
        }

//-----------------------------------------------------------------Send command-------------------------------------------
        private void sent_to_check_device()
        {

            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code
            // Six-byte command starting with 0xFF and zero arguments. The reply text is the module
            // name that check_device_start matches.
            G_Sent_customer_data = new byte[] { 0xFF, 0x00, 0x00, 0x00, 0x00,0x00 };
            // Marks the reply as the module-name answer, so you_have_feedback runs
            // check_device_start and then EnableControls.
            G_fb_cmd = 1; G_fb_name = "Get_Module_Name";
            sent_customer_cmd();
        }

        private void sent_to_check_driver()
        {

            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code
            // Same six-byte frame with 0xFE. check_driver_msg shows the reply text in a message
            // box.
            G_Sent_customer_data = new byte[] { 0xFE, 0x00, 0x00, 0x00, 0x00, 0x00 };
            G_fb_cmd = 1; G_fb_name = "Get_Driver_Message";
            sent_customer_cmd();
        }

        private void check_device_start()
        {
            // Each name is accepted with or without a trailing "\n\r", and the KWR names carry a
            // space before that suffix. Any reply that matches none of them selects WF00KWR.
            if (string.Equals(G_getRepotData, "ED020OC4") || (string.Equals(G_getRepotData, "ED020OC4\n\r")))
            {
                G_Device = ED020OC4;
                KWR_check = "KWR";
            }
            else if (string.Equals(G_getRepotData, "ED020OC5") || (string.Equals(G_getRepotData, "ED020OC5\n\r")))
            {
                G_Device = ED020OC5;
                KWR_check = "KWR";
            }
            else if (string.Equals(G_getRepotData, "WF29KWR ") || (string.Equals(G_getRepotData, "WF29KWR \n\r")))
            {
                G_Device = WF29KWR;
                KWR_check = "KWR";
            }
            else if (string.Equals(G_getRepotData, "WF42KWR ") || (string.Equals(G_getRepotData, "WF42KWR \n\r")))
            {
                G_Device = WF42KWR;
                KWR_check = "KWR";
            }
            else if (string.Equals(G_getRepotData, "WF00KWR ") || (string.Equals(G_getRepotData, "WF00KWR \n\r")))
            {
                G_Device = WF00KWR;
                KWR_check = "KWR";
            }
            else if (string.Equals(G_getRepotData, "WF73KWR ") || (string.Equals(G_getRepotData, "WF73KWR \n\r")))
            {
                G_Device = WF73KWR;
                KWR_check = "KWR";
            }
            else
            {
                G_Device = WF00KWR;
                KWR_check = "KWR";
            }

            // update_device_name is queued instead of called, so the label and group boxes change
            // only after the current reply has been handled.
            BeginInvoke(new MyInvoke(update_device_name));

        }

        private void check_driver_msg()
        {
            MessageBox.Show(this, G_getRepotData, "driver Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// For every known code it shows the device label and enables the File and Image groups.
        /// The default case only clears the label and leaves the groups as they were.
        /// </summary>
        private void update_device_name()
        {
            switch (G_Device)
            {
                case ED020OC4:
                    device_name.Text = "Device: ED020OC4";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                case ED020OC5:
                    device_name.Text = "Device: ED020OC5";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                case WF29KWR:
                    device_name.Text = "Device: WF29KWR";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                case WF42KWR:
                    device_name.Text = "Device: WF42KWR";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                case WF00KWR:
                    device_name.Text = "Device: WF00KWR";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                case WF73KWR:
                    device_name.Text = "Device: WF73KWR";
                    groupBox2.Enabled = true;
                    groupBox3.Enabled = true;
                    break;
                default:
                    device_name.Text = "Device: ";
                    break;
            }
        }
        /// <summary>
        /// Runs for each success reply and dispatches on G_fb_name, the step the last command
        /// expects. Chained steps (erase then write, chunk after chunk) clear G_fb_cmd and queue
        /// the next sender with BeginInvoke, and that sender sets a new pending name. A name with
        /// no case logs "No Feedback Get" and leaves G_fb_cmd at 1.
        /// </summary>
        private void you_have_feedback()
        {
      
            if (G_fb_cmd == 1)
            {
                switch (G_fb_name)
                {
                    case "Get_Flash_Data":
                        G_fb_cmd = 0;
                        // Saving opens a dialog, so it is queued to run after this reply has been
                        // handled.
                        BeginInvoke(new MyInvoke(save_read_data));
                        break;
 
                    case "Write_WF_Complete":
                        display_message("Write WF -> OK\r\n");
                        Load_File.Enabled = true;
                        Write_File.Enabled = true;
                        G_fb_cmd = 0;
                        break;
                    case "Display_Image_Done":
                        display_message("Image Display -> OK\r\n");
                        G_fb_cmd = 0;
                        break;
                    // First half of a 31.5" erase is done. The queued ereaseFlashBlock2 erases
                    // block 1 of the same slot, and its reply arrives in the next case.
                    case "Erease_Flash31_0_Done":
                        display_message("Erease_Flash31_0_Done\r\n");
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(ereaseFlashBlock2));
                        break;
                    case "Erease_Flash31_1_Done":
                        display_message("Erease_Flash31_1_Done\r\n");
                        G_fb_cmd = 0;
                        // Only the Write button sets this flag, so after DEL the erase ends here
                        // without writing anything.
                        if (sendImageAfterErease == 1)
                        {
                            display_message("Write " + image_sel.Text + " (Total " + G_image_cnt_num.ToString() + " bytes)\r\n");
                            BeginInvoke(new MyInvoke(sendImageToFlash));
                        }
                        break;
                    case "Erease_Flash_Done":
                        display_message("Erease_Flash_Done\r\n");
                        G_fb_cmd = 0;
                        if (sendImageAfterErease == 1)
                        {
                            display_message("Write " + image_sel.Text + " (Total " + G_image_cnt_num.ToString() + " bytes)\r\n");
                            BeginInvoke(new MyInvoke(sendImageToFlash));
                        }
                        break;
                    // These two cases do nothing and leave G_fb_cmd at 1.
                    case "Erease_Flash_WF_Done":
                        break;
                    case "Erease_Flash_OS_Done":
                        break;
                    // A non-final flash packet was accepted, so sendImageToFlash sends the next
                    // one from G_sign_add.
                    case "Write_Image_Flash_Keep":
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(sendImageToFlash));
                        break;
                    case "Write_Image_Flash_Done":
                        display_message("Write " + image_sel.Text + " To Flash -> OK\r\n");
                        G_fb_cmd = 0;
                        break;
                    // A panel packet was accepted, so sendImageToEPD continues from G_sign_add.
                    // Its last packet sets no new name, so the reply to it finds G_fb_cmd already
                    // 0 and is ignored.
                    case "Write_Image_EPD_Done":
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(sendImageToEPD));
                        break;
                    case "Display_Flash_Done":
                        display_message("Display " + image_sel.Text + " From Flash -> OK\r\n");
                        G_fb_cmd = 0;
                        break;
                    case "Display_SD_Done":
                        display_message("Display " + image_sel.Text + " From SD Card -> OK\r\n");
                        G_fb_cmd = 0;
                        break;
                    // Queues sendImageToEPDFromFlash, which sends one more flash display command
                    // for the selected slot.
                    case "Write_Image_EPD_F_Done":
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(sendImageToEPDFromFlash));
                        break;
                    // SD packets loop through sendImageToSD until it sends the last one under the
                    // name Write_Image_SD_Done.
                    case "Write_Image_SD_Keep":
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(sendImageToSD));
                        break;
                    case "Write_Image_SD_Done":
                        G_fb_cmd = 0;
                        display_message("Write " + image_sel.Text + " To SD -> OK\r\n");
                        break;
                    case "Delete_Image_SD_Done":
                        display_message("Delete " + image_sel.Text + " From SD Card -> OK\r\n");
                        G_fb_cmd = 0;
                        break;
                    case "Write_Image_EPD_From_SD_Done":
                        G_fb_cmd = 0; 
                        display_message("Write " + image_sel.Text + " To EPD From SD -> OK\r\n");
                        break;
                    case "Get_TSC_Data":
                        // The reply text is hex digits. The first byte is the temperature in two's
                        // complement, and the second is only displayed.
                        int temp_byte1 = HexStringToByte(G_getRepotData)[0];
                        int temp_byte2 = HexStringToByte(G_getRepotData)[1];
                        // 0x00 to 0x3F read as 0 to 63 C, and 0xE7 to 0xFF as -25 to -1 C; for
                        // example 0xF6 = 246 gives -(256 - 246) = -10. Values in between are
                        // reported as errors.
                        if (temp_byte1 <= 0x3F)
                        {
                            display_message("Get Temp: " + temp_byte1.ToString() + " C (Value = 0x" + ((byte)temp_byte1).ToString("X2") + ", 0x" + ((byte)temp_byte2).ToString("X2") + ")\r\n");                              
                        }
                        else if (temp_byte1 >= 0xE7)
                        {
                            display_message("Get Temp: " + (-(256-temp_byte1)).ToString() + " C (Value = 0x" + ((byte)temp_byte1).ToString("X2") + ", 0x" + ((byte)temp_byte2).ToString("X2") + ")\r\n");
                        }
                        else
                        {
                            display_message("Get Temp: Error Value(0x40~0xE6)\r\n");
                        }
                        
                        G_fb_cmd = 0;
                        break;
                    case "Get_Module_Name":
                        // The device is identified before EnableControls runs, so the controls
                        // match the new connection.
                        check_device_start();
                        EnableControls();
                        G_fb_cmd = 0;
                        break;
                    case "Get_Driver_Message":
                        check_driver_msg();
                        G_fb_cmd = 0;
                        break;
                    case "Get_VV_Data":
                        // The raw byte is also used as the list index, because the VCOM list holds
                        // -0.05 V steps starting at 0. For example, byte 0x14 = 20 selects entry
                        // 20, which shows as -1 V.
                        int vcom_value = HexStringToByte(G_getRepotData)[0];
                        set_val_sel.SelectedIndex = vcom_value;
                        if (vcom_value - 1 <= 0x3C)
                        {
                            
                            display_message("Get Vcom = " + (vcom_value*-0.05).ToString() + "V (Value = 0x" + ((byte)vcom_value).ToString("X2") + ")\r\n");
                        }
                        else
                        {
                            display_message("Get Vcom = -3V (Value > 0x3C)\r\n");
                        }

                        G_fb_cmd = 0;
                        break;
                    case "Set_VDCS_Data":
                    case "Set_OTP_VCOM_Data":
                        // The confirmation echoes the selected list index times -0.05 V; it is not
                        // a value read back from the device.
                        display_message("Set Vcom(" + (set_val_sel.SelectedIndex*-0.05).ToString() + " -> OK\r\n");                            
                        G_fb_cmd = 0;
                        break;
                    case "Display_Color_Done":
                        G_fb_cmd = 0;
                        break;
                    case "Write_Display_Source_Done":
                        G_fb_cmd = 0;
                        break;
                    case "Send_A1_Done":
                        G_fb_cmd = 0;
                        break;
                    case "Write_OS_Para_Done":
                        // Shown once the interval and display source are stored; the message tells
                        // the user to press Reset on the board to restart.
                        MessageBox.Show(this, "The parameters have been updated. You need to click \"Reset\" button(EVK) to restart", "Gentle Reminders", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        G_fb_cmd = 0;
                        break;
                    case "Write_TestWF_Done":
                        MessageBox.Show(this, "The Test WF have been set. ", "Gentle Reminders", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        G_fb_cmd = 0;
                        break;
                    case "Send_A2_Done":
                        G_fb_cmd = 0;
                        // Queues sent_A2_cmd so the next numbered command follows the reply to the
                        // previous one; the A3 case below does the same.
                        BeginInvoke(new MyInvoke(sent_A2_cmd));
                        break;
                    case "Send_A3_Done":
                        G_fb_cmd = 0;
                        BeginInvoke(new MyInvoke(sent_A3_cmd));
                        break;
                    default:
                        display_message("No Feedback Get");
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the last raw packet, header included, as hex text in the "XX " layout of
        /// ByteArrayToHexString. Cancelling the dialog leaves FileName empty, and nothing is
        /// written.
        /// </summary>
        private void save_read_data()
            {
                SaveFileDialog saveF1 = new SaveFileDialog();
                saveF1.Filter = "telroto files (*.telroto)|*.telroto";
                saveF1.Title = "Save Flash Data";
                saveF1.ShowDialog();
                if (saveF1.FileName != "")
                {
                    // OpenFile on the save dialog creates or overwrites the file, and disposing
                    // the writer also closes that stream.
                    StreamWriter sw = new StreamWriter(saveF1.OpenFile());
                    sw.Write(ByteArrayToHexString(G_getRepotData_byte));
                    sw.Flush();
                    sw.Dispose();
                    feedback_formate = 0;
                }
            }
//-------------------------------------------------------
        private void Load_File_Click(object sender, EventArgs e)
        {
            // Reads a whole hex text file and parses it according to file_sel. Register and flash
            // waveforms take every byte in the text, while OTP waveforms are cut to the length
            // encoded in the data. A cancelled dialog leaves FileName empty, and nothing happens.
            display_message("Load_File_Click()\r\n");
                OpenFileDialog open_f1 = new OpenFileDialog();
                open_f1.Filter = "txt files (*.telroto)|*.telroto";
                open_f1.Title = "Initial data Load";
                open_f1.ShowDialog();

                if (open_f1.FileName != "")
                {
                    StreamReader sr = new StreamReader(open_f1.OpenFile());

                    string strhexBuffur1 = sr.ReadToEnd();
                    sr.Close();

                    

                    // Index -1 (nothing chosen) goes to the default case, and no parsing is done.
                    switch (file_sel.SelectedIndex)
                    {
                        case 0:
                        display_message("(Load File) Load LUT WF\r\n");
                        StringToByteArray(strhexBuffur1);
                        break;
                        case 1:
                        display_message("(Load File) Load OTP WF\r\n");
                        StringToByteArray_FullWF(strhexBuffur1);
                        break;
                        case 2:
                        display_message("(Load File) Load Flash WF\r\n");
                        StringToByteArray(strhexBuffur1);
                        break;
                        default:
                        display_message("(Load File) Please check your setting\r\n");
                        MessageBox.Show(this, "Please check your setting", "Load File", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        break;
                    }

                    display_message("Load WF -> OK\r\n");

                }
        }
        /// <summary>
        /// Parses "XX " hex text but keeps only as many bytes as the OTP length rule allows.
        /// Characters 6 and 7 are the third byte, and its value times 384 gives the length. One
        /// extra byte is kept when the text holds exactly that many bytes plus one. Example: a
        /// third byte of 0x04 gives 1536 bytes, and a text of 1537 * 3 = 4611 characters keeps
        /// 1537.
        /// </summary>
        private void StringToByteArray_FullWF(string InputString)
        {
            G_t_data = InputString.ToCharArray();
            int cnt = 0;
            int wf_data_len = Convert.ToByte((G_t_data[6].ToString() + G_t_data[7].ToString()), 16) * 384;
            display_message("(StringToByteArray_FullWF)InputString.Length= " + InputString.Length.ToString() + "\r\n");
            if ((wf_data_len + 1) * 3 == InputString.Length)
            {
                wf_data_len += 1;
                G_Sent_data_read = new byte[wf_data_len];
                display_message("(StringToByteArray_FullWF) 2nd burn, wf_data_len= " + wf_data_len.ToString() + "\r\n");
            }
            else
            {
                G_Sent_data_read = new byte[wf_data_len];
                display_message("(StringToByteArray_FullWF)wf_data_len= " + wf_data_len.ToString() + "\r\n");
            }
                // Stops at the computed length, so any text past it is ignored.
                for (int i = 0; i < InputString.Length; i += 3)
                {
                    G_Sent_data_read[cnt] = Convert.ToByte((G_t_data[i].ToString() + G_t_data[i + 1].ToString()), 16);
                    cnt++;
                    if (cnt >= wf_data_len)
                        break;
                }

            // The first five bytes are logged, so the file must hold at least five bytes.
            display_message("G_Sent_data_read[0]= " + String.Format("{0,10:X}", G_Sent_data_read[0]) + "\r\n");
            display_message("G_Sent_data_read[1]= " + String.Format("{0,10:X}", G_Sent_data_read[1]) + "\r\n");
            display_message("G_Sent_data_read[2]= " + String.Format("{0,10:X}", G_Sent_data_read[2]) + "\r\n");
            display_message("G_Sent_data_read[3]= " + String.Format("{0,10:X}", G_Sent_data_read[3]) + "\r\n");
            display_message("G_Sent_data_read[4]= " + String.Format("{0,10:X}", G_Sent_data_read[4]) + "\r\n");
        }

        /// <summary>
        /// Parses text in the "XX " layout, one byte per three characters. The third character of
        /// each group is skipped, so the separator can be any character. Example: "C0 01 " gives
        /// {0xC0, 0x01}. The text must be a multiple of three characters, with every group ending
        /// in a separator.
        /// </summary>
        private void StringToByteArray(string InputString)
        {
            G_t_data = InputString.ToCharArray();
            int cnt = 0;

            G_Sent_data_read = new byte[(InputString.Length / 3)];
            display_message("(StringToByteArray)InputString.Length= " + InputString.Length.ToString() + "\r\n");
            display_message("(StringToByteArray)G_Sent_data_read.Length= " + (G_Sent_data_read.Length).ToString() + "\r\n");
            for (int i = 0; i < InputString.Length; i += 3)
            {
                G_Sent_data_read[cnt] = Convert.ToByte((G_t_data[i].ToString() + G_t_data[i + 1].ToString()), 16);
                cnt++;
            }
            display_message("G_Sent_data_read[0]= " + String.Format("{0,10:X}", G_Sent_data_read[0]) + "\r\n");
            display_message("G_Sent_data_read[1]= " + String.Format("{0,10:X}", G_Sent_data_read[1]) + "\r\n");
            display_message("G_Sent_data_read[2]= " + String.Format("{0,10:X}", G_Sent_data_read[2]) + "\r\n");
            display_message("G_Sent_data_read[3]= " + String.Format("{0,10:X}", G_Sent_data_read[3]) + "\r\n");
            display_message("G_Sent_data_read[4]= " + String.Format("{0,10:X}", G_Sent_data_read[4]) + "\r\n");
        }

        private void Write_File_Click(object sender, EventArgs e)
        {

        }

        private void Get_Val_Click(object sender, EventArgs e)
        {
        }

        private void Set_Val_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the progress bar, then sends the colour command for the chosen entry.
        /// </summary>
        private void display_color_Click(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            display_color_cmd();
        }

        private void write_os_par_Click(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            write_os_par_cmd();
        }

private void Send_A1_Click(object sender, EventArgs e)
        {
            sent_A1_cmd();
        }
private void Send_A2_Click(object sender, EventArgs e)
        {
}
private void Send_A3_Click(object sender, EventArgs e)
        {
        }

        private void sent_tsc_cmd()
        {

    
        }

        private void sent_vv_cmd()
        {

        }
        private void sent_otp_vcom_cmd()
        {

        }

        /// <summary>
        /// Sends a six-byte 0xC5 command whose fourth byte is a code picked from the eight
        /// color_sel entries. No selection (-1) or an index past 7 only shows a message.
        /// Display_Color_Done is set after the write, and this still works because the reply is
        /// handled on the UI thread after this method returns.
        /// </summary>
        private void display_color_cmd()
        {
            int color_index = color_sel.SelectedIndex;
            if (color_index > 7 || color_index < 0)
            {
                MessageBox.Show(this, "Please check your setting", "Display Color", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            else
            {
                G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code
                G_Sent_customer_data = new byte[G_byte_num];

                G_Sent_customer_data[0] = 0xC5;
                G_Sent_customer_data[1] = 0x00;
                G_Sent_customer_data[2] = 0x00;
                switch (color_sel.SelectedIndex)
                {
                    case 0: G_Sent_customer_data[3] = 0xAA; break;
                    case 1: G_Sent_customer_data[3] = 0x00; break;
                    case 2: G_Sent_customer_data[3] = 0x01; break;
                    case 3: G_Sent_customer_data[3] = 0x02; break;
                    case 4: G_Sent_customer_data[3] = 0x03; break;
                    case 5: G_Sent_customer_data[3] = 0x05; break;
                    case 6: G_Sent_customer_data[3] = 0x06; break;
                    case 7: G_Sent_customer_data[3] = 0x10; break;
                    default: display_message(color_sel.Text + " is not defined index of options."); break;
                }
                G_Sent_customer_data[4] = 0x00;
                G_Sent_customer_data[5] = 0x00;
                sent_customer_cmd();
                G_fb_name = "Display_Color_Done"; G_fb_cmd = 1;
            }
        }

/// <summary>
/// Stores a display interval and source on the device. The packet is C2 00 00 01, length 00 04,
/// then hh, mm, ss and the source index, then the 8-bit sum of those four. Example: 1:30:00 with SD
/// (index 1) gives 1 + 30 + 0 + 1 = 32 = 0x20. All four lists need a selection, because
/// SelectedIndex is -1 when the user only typed into a box.
/// </summary>
private void write_os_par_cmd()
        {
            int hh = time_interval_hh_sel.SelectedIndex;
            int mm = time_interval_mm_sel.SelectedIndex;
            int ss = time_interval_ss_sel.SelectedIndex;
            int ds = set_display_source_sel.SelectedIndex;
            if (hh >= 0 && mm >= 0 && ss >= 0 && ds >= 0)
            {
                G_byte_num = 11; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code
                G_Sent_customer_data = new byte[G_byte_num];

                G_Sent_customer_data[0] = 0xC2;
                G_Sent_customer_data[1] = 0x00;
                G_Sent_customer_data[2] = 0x00;
                G_Sent_customer_data[3] = 0x01;
                G_Sent_customer_data[4] = 0x00;
                G_Sent_customer_data[5] = 0x04;
                G_Sent_customer_data[6] = (byte)hh;
                G_Sent_customer_data[7] = (byte)mm;
                G_Sent_customer_data[8] = (byte)ss;
                G_Sent_customer_data[9] = (byte)ds;
                // The largest possible sum is 24 + 59 + 59 + 1 = 143, so the byte cast never wraps
                // here.
                byte temp_sum = (byte)(G_Sent_customer_data[6]+G_Sent_customer_data[7]+G_Sent_customer_data[8]+G_Sent_customer_data[9]);
                G_Sent_customer_data[10] = temp_sum;

                display_message("Write time interval => " + hh.ToString()+":"+ mm.ToString() + ":" + ss.ToString() + "\n\r");
                display_message("Write Display Source => " + (ds==1?"SD":"Flash")+"\n\r");


                sent_customer_cmd();
                G_fb_name = "Write_OS_Para_Done"; G_fb_cmd = 1;
            }
            else
            {
                MessageBox.Show(this, "Please check your setting", "Set OS Parameters", MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
        }

        /// <summary>
        /// Sends testWF as one packet: six header bytes ending in the length 05 DF (1503), then the
        /// 1503 table bytes, then their wrapping 8-bit sum, 1510 bytes in all.
        /// </summary>
        private void write_wf_test_cmd()
        {
            G_byte_num = 0x5DF + 7; //Total SIZE=header, 1503 WF bytes, sum
            G_Sent_customer_data = new byte[G_byte_num];
            G_Sent_customer_data[0] = 0xC0;
            G_Sent_customer_data[1] = 0x01;
            G_Sent_customer_data[2] = 0x00;
            G_Sent_customer_data[3] = 0x00;
            G_Sent_customer_data[4] = 0x05;
            G_Sent_customer_data[5] = 0xDF;

            byte sum = 0;
            for (int i = 0; i < 1503; i++)
            {
                G_Sent_customer_data[6 + i] = testWF[i];
                sum += testWF[i];
            }
            G_Sent_customer_data[0x5df + 6] = sum;

            display_message("Write Test WF => " + ByteArrayToHexString(testWF) + "\n\r");

    

            sent_customer_cmd();
            G_fb_name = "Write_TestWF_Done"; G_fb_cmd = 1;
        }

        private void sent_A1_cmd()
        {

        }
        /// <summary>
        /// Builds a RestSharp client with an OAuth2 authorization-header authenticator. No request
        /// is made, and the t0 to t2 log lines only mark progress through construction.
        /// </summary>
        private void sent_cloud_test()
        {
            display_message("t0\r\n");
            var options = new RestClientOptions("http://dev.signage.example/Signage/DownloadTiling")
            {
                Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator("YOUR_ACCESS_TOKEN")
            };
            display_message("t1\r\n");
            var client = new RestClient(options);

            display_message("t2\r\n");
        }

        private void sent_A2_cmd()
        {

        }
        private void sent_A3_cmd()
        {
        }
        /// <summary>
        /// Blocks the calling thread; on the UI thread the window stops responding for that time.
        /// </summary>
        private void G_delay(int sleeptime)
        {
            Thread.Sleep(sleeptime);
        }

        int EGG = 0x00;
        /// <summary>
        /// Counts clicks on the logo. A click that arrives with the count at 10, which is the
        /// eleventh click, sets the active form's background to a resource image and starts
        /// counting again from 0.
        /// </summary>
        private void LOGO_Click(object sender, EventArgs e)
        {
            if (EGG == 10)
            {
                ActiveForm.BackgroundImage = Properties.Resources.telroto;
                EGG = 0;

            }
            else
                EGG++;
        }

        /// <summary>
        /// Loads a picture, rotates it 90 degrees if asked, packs it to 4 bits per pixel, checks
        /// its size against the chosen panel, and reorders the bytes into G_byte_image for sending.
        /// Only 960000 and 1843200 packed bytes pass Image_address_Calculation; any other size
        /// clears the preview.
        /// </summary>
        private void Load_Image_bt_Click(object sender, EventArgs e)
        {

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Name and extension are split on backslash and dot only for the two log lines.
                string[] filePathArr = openFileDialog1.FileName.Split('\\');
                string[] filePathArr2 = filePathArr[filePathArr.Count() - 1].Split('.');
                string fileName = filePathArr[filePathArr.Count() - 1];
                string fileType = filePathArr2[filePathArr2.Count() - 1];

                display_message("File Name=" + fileName + "\r\n");
                display_message("File Type=" + fileType + "\r\n");

                // Forces the colour path in Image_to_ByteArray, replacing the "KWR" value set on
                // connect.
                KWR_check = "KW";
                G_bimage = Image_to_buffer(image_box);
                //rotate image
                if(checkBox_rotate90.Checked)
                {
                    // The preview in image_box holds this same Bitmap object, so the preview's
                    // image is rotated as well.
                    G_bimage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                G_byte_image_o = Image_To_Octonary(G_bimage, KWR_check);
                // Packed size in bytes is the pixel count * 4 / 8, rounded up; for example
                // 1,920,000 pixels give 960000 bytes.
                G_image_cnt_num = G_byte_image_o.Length;
                

                // Sets G_image_cnt_num to 0 when the size does not match the checked panel, which
                // sends control to the else branch below.
                Image_address_Calculation();

                if (G_image_cnt_num != 0)
                {
                    List<byte> Mimage1 = new List<byte>();
                    List<byte> Mimage2 = new List<byte>();

                    List<byte> Mimage1a = new List<byte>();
                    List<byte> Mimage1b = new List<byte>();
                    List<byte> Mimage1c = new List<byte>();
                    List<byte> Mimage2a = new List<byte>();
                    List<byte> Mimage2b = new List<byte>();
                    List<byte> Mimage2c = new List<byte>();

                    // Each 600-byte group is split into two 300-byte halves; all first halves come
                    // first, then all second halves. 960000 / 600 = 1600 groups, so each part is
                    // 480000 bytes and the total length is unchanged.
                    if (G_image_cnt_num == 960000)
                    {

                        int cnt1 = 0;
                        for (int i1 = 0; i1 < G_byte_image_o.Length; i1++)
                        {
                            if (cnt1 < 300)
                            {
                                Mimage1.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 300 && cnt1 < 600)
                            {
                                Mimage2.Add(G_byte_image_o[i1]);
                            }
                            cnt1++;
                            if (cnt1 == 600)
                            {
                                cnt1 = 0;
                            }

                        }
                        G_byte_image = Mimage1.Concat(Mimage2).ToArray();
                        display_message("G_byte_image cnt=" + G_byte_image.Length.ToString() + "\r\n");
                        // One progress step per 8192-byte packet: 960000 / 8192 = 117.2, so 118
                        // packets.
                        progressBar1.Maximum = 118;
                    }

                    // Each 2560-byte group is cut into pieces of 400, 400, 400, 80, 400, 400, 400
                    // and 80 bytes. Both 80-byte pieces are filled to 400 with 0xFF, so a group
                    // grows to 3200 bytes, and 720 groups give 2,304,000 bytes.
                    if (G_image_cnt_num == 1843200)
                    {
                        int cnt1 = 0;
                        for (int i1 = 0; i1 < G_byte_image_o.Length; i1++)
                        {
                            if (cnt1 < 400)
                            {
                                Mimage1.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 400 && cnt1 < 800)
                            {
                                Mimage2.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 800 && cnt1 < 1200)
                            {
                                Mimage1a.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 1200 && cnt1 < 1280)
                            {
                                Mimage1b.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 1280 && cnt1 < 1680)
                            {
                                Mimage1c.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 1680 && cnt1 < 2080)
                            {
                                Mimage2a.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 2080 && cnt1 < 2480)
                            {
                                Mimage2b.Add(G_byte_image_o[i1]);
                            }
                            else if (cnt1 >= 2480 && cnt1 < 2560)
                            {
                                Mimage2c.Add(G_byte_image_o[i1]);
                            }
                            
                            cnt1++;
                            // cnt1 reaches 1280 right after the first 80-byte piece ends, which is
                            // where its 320 fill bytes go. At 2560 the second fill is added and
                            // the group counter starts over.
                            if (cnt1 == 1280)
                            {
                                for (int i2 = 0; i2 < 320; i2++)
                                {
                                    Mimage1b.Add(0xff);
                                }
                            }
                            else if (cnt1 == 2560)
                            {
                                for (int i2 = 0; i2 < 320; i2++)
                                {
                                    Mimage2c.Add(0xff);
                                }
                                cnt1 = 0;
                            }
                        }
                        // All groups' first pieces come first, then all second pieces, and so on
                        // in the listed order.
                        G_byte_image = Mimage1.Concat(Mimage2).Concat(Mimage1a).Concat(Mimage1b).Concat(Mimage1c).Concat(Mimage2a).Concat(Mimage2b).Concat(Mimage2c).ToArray();
                        display_message("G_byte_image cnt=" + G_byte_image.Length.ToString() + "\r\n");
                        // 2,304,000 / 8192 = 281.25, so 282 packets.
                        progressBar1.Maximum = 282;
                    }

                    // clear cnt for sent image to epd
                    G_image_cnt_num = 0;
                }
                else
                {
                    // A rejected image is removed from the preview, so EnableControls below hides
                    // Write, DEL and Send To EPD.
                    image_box.Image = null;
                }




                EnableControls();
            }


        }

        /// <summary>
        /// Loads the file into a new Bitmap and disposes the Image from FromFile at once, so the
        /// file is not held open. The earlier G_bimage is disposed before the preview switches to
        /// the new bitmap. The parameter hides the image_box field of the same name.
        /// </summary>
        private Bitmap Image_to_buffer(PictureBox image_box)
        {
            Image image1 = Image.FromFile(openFileDialog1.FileName);
            Bitmap bmp = new Bitmap(image1);
            image1.Dispose();
            if (G_bimage != null) G_bimage.Dispose();
            image_box.Image = bmp;

            return bmp;

        }

        /// <summary>
        /// Packs the 0/1 list from Image_to_ByteArray eight entries per byte, first entry in the
        /// top bit; for example the entries 0,0,0,1,0,0,1,1 (two pixels) give 0x13. The byte count
        /// is pixel count * 4 / 8 rounded up, so 3 pixels (12 bits) give 2 bytes.
        /// Image_to_ByteArray pads its list to that multiple of 8.
        /// </summary>
        private byte[] Image_To_Octonary(Bitmap bitmap, string kwr_sl)
        {
            int p = 0;
            int bits_per_byte = 8;
            int[] rawData = Image_to_ByteArray(bitmap, kwr_sl);
            int L_height = bitmap.Height;
            int L_width = bitmap.Width;
            display_message("L_height =" + L_height.ToString() + "L_width =" + L_width.ToString() + "\r\n");
            int pixel_count = L_height * L_width;
            G_byte_num = pixel_count * 4;

            if (G_byte_num % bits_per_byte != 0)
            {
                G_byte_num = (G_byte_num / bits_per_byte) + 1;
            }
            else
            {
                G_byte_num = G_byte_num / bits_per_byte;
            }
            G_getOctonary_byte = new byte[G_byte_num];

            for (int i = 0; i < G_byte_num * bits_per_byte; i += bits_per_byte)
            {
                G_getOctonary_byte[p] = (byte)(rawData[i] << 7 |
                                               rawData[i + 1] << 6 |
                                               rawData[i + 2] << 5 |
                                               rawData[i + 3] << 4 |
                                               rawData[i + 4] << 3 |
                                               rawData[i + 5] << 2 |
                                               rawData[i + 6] << 1 |
                                               rawData[i + 7]);
                p++;
            }
            return G_getOctonary_byte;
        }
    
        /// <summary>
        /// Turns each pixel into 0/1 entries in an int array, row by row from the top, left to
        /// right. The array is sized for 4 entries per pixel plus padding to a multiple of 8. In
        /// the KW path, except for WF42KWR, a channel counts as low below 64 and high above 200.
        /// </summary>
        private int[] Image_to_ByteArray(Bitmap bimage, string KWR_S)
        {
            Bitmap image1 = new Bitmap(bimage);
            int L_height = image1.Height;
            int L_width = image1.Width;

            int[] rawData;
            // With 4 entries per pixel the total is a multiple of 4, so stepping is either 8 (no
            // padding) or 4. Example: 3 pixels give 12 entries, stepping 4, and an array of 16.
            int stepping = 8 - ((L_width * L_height * 4) % 8);
            if(stepping==8)
            {
                rawData = new int[L_width * L_height * 4];
            }
            else
            {
                rawData = new int[L_width * L_height * 4 + stepping];
            }
            
            int q = 0;
            if (KWR_S == "KW")
            {
                // WF42KWR gets one entry per pixel: 0 when red is under 200 and green or blue is
                // under 64, and 1 otherwise.
                if (G_Device == WF42KWR)
                {
                    
                    for (int y = 0; y < L_height; y++)
                    { 
                        for (int x = 0; x < L_width; x++)
                        {
                            System.Drawing.Color pixelColor = image1.GetPixel(x, y);

                            
                            if ((pixelColor.R < 200 && (pixelColor.G < 64 || pixelColor.B < 64)))
                            {
                                rawData[q] = 0;
                            }
                            else
                            {
                                rawData[q] = 1;
                            }
                            q++;
                        }
                    }
                }
                else
                {
                    for (int y = 0; y < L_height; y++)
                    { 
                        for (int x = 0; x < L_width; x++)
                        {
                            System.Drawing.Color pixelColor = image1.GetPixel(x, y);

                            // The codes written are black 0000, red 0011, yellow 0010, blue 0101,
                            // green 0110 and white 0001. A pixel that passes none of the tests
                            // keeps 0000, because a new int array starts zeroed.
                            if (pixelColor.R < 64 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 0;
                            }
                            else if(pixelColor.R > 200 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 1;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G > 200 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 0;
                            }
                            else if (pixelColor.R < 64 && pixelColor.G < 64 && pixelColor.B > 200)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 1;
                            }
                            else if (pixelColor.R < 64 && pixelColor.G > 200 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 0;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G > 200 && pixelColor.B > 200)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 1;
                            }
                            q = q + 4;

                        }
                    }
                    // Padding entries are 1, so a half-filled last byte ends in 1111.
                    if (stepping < 8)
                    {
                        for (int i = 0; i < stepping; i++)
                        {
                            rawData[q] = 1;
                            q++;
                        }
                    }
                }
            }
            else
            {
                // The checkBox1 option uses a 2-entry code per pixel: black 00, red 11, yellow 10,
                // and 01 for anything else.
                if (checkBox1.Checked)//4 color
                {
                    for (int y = 0; y < L_height; y++)
                    {
                        for (int x = 0; x < L_width; x++)
                        {
                            System.Drawing.Color pixelColor = image1.GetPixel(x, y);
                            if (pixelColor.R < 64 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 1;
                                rawData[q + 1] = 1;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G > 200 && pixelColor.B < 64)
                            {
                                rawData[q] = 1;
                                rawData[q + 1] = 0;
                            }
                            else
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                            }
                            q = q + 2;
                        }
                    }

                    if (stepping < 8)
                    {
                        for (int i = 0; i < stepping; i++)
                        {
                            rawData[q] = 1;
                            q++;
                        }
                    }
                }
                else if (checkBox2.Checked)
                {
                    // Uses the same 4-entry codes as the KW path plus 0100 for red above 200,
                    // green from 129 to 200 and blue under 64. Any other pixel becomes 0001
                    // instead of 0000.
                    display_message("WF236  IMAGE LOAD \r\n");
                    for (int y = 0; y < L_height; y++)
                    {
                        for (int x = 0; x < L_width; x++)
                        {
                            System.Drawing.Color pixelColor = image1.GetPixel(x, y);
                            if (pixelColor.R < 64 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 0;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G < 64 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 1;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G > 200 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 0;
                            }
                            else if (pixelColor.R > 200 && pixelColor.G > 128 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 0;
                            }
                            else if (pixelColor.R < 64 && pixelColor.G < 64 && pixelColor.B > 200)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 1;
                            }
                            else if (pixelColor.R < 64 && pixelColor.G > 200 && pixelColor.B < 64)
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 1;
                                rawData[q + 2] = 1;
                                rawData[q + 3] = 0;
                            }
                            else
                            {
                                rawData[q] = 0;
                                rawData[q + 1] = 0;
                                rawData[q + 2] = 0;
                                rawData[q + 3] = 1;
                            }
                            q = q + 4;
                        }
                    }
                    if (stepping < 8)
                    {
                        for (int i = 0; i < stepping; i++)
                        {
                            rawData[q] = 1;
                            q++;
                        }
                    }
                    display_message("L_rawData[0] = " + rawData[0].ToString() + "\r\n");
                    display_message("L_rawData[1] = " + rawData[1].ToString() + "\r\n");
                    display_message("L_rawData[2] = " + rawData[2].ToString() + "\r\n");
                    display_message("L_rawData[3] = " + rawData[3].ToString() + "\r\n");
                    display_message("L_rawData[4] = " + rawData[4].ToString() + "\r\n");
                    display_message("L_rawData[5] = " + rawData[5].ToString() + "\r\n");
                    display_message("L_rawData[6] = " + rawData[6].ToString() + "\r\n");
                    display_message("L_rawData[7] = " + rawData[7].ToString() + "\r\n");
                    
                }
                else
                {
                    // Two-level path: a pixel passing either of the first two tests gets 0, and
                    // every other pixel gets 1; KW_0R_1 swaps the two values.
                    for (int y = 0; y < L_height; y++)
                    {
                        for (int x = 0; x < L_width; x++)
                        {
                            System.Drawing.Color pixelColor = image1.GetPixel(x, y);

                            if (pixelColor.R > 200 && (pixelColor.G < 128 || pixelColor.B < 128))
                            {
                                if (KW_0R_1)
                                {
                                    rawData[q] = 1;
                                }
                                else
                                {
                                    rawData[q] = 0;
                                }

                            }
                            else if ((pixelColor.R > 200 || pixelColor.G > 200) && pixelColor.B < 128)
                            {
                                if (KW_0R_1)
                                {
                                    rawData[q] = 1;
                                }
                                else
                                {
                                    rawData[q] = 0;
                                }
                            }
                            else if (pixelColor.R < 200 && (pixelColor.G < 64 || pixelColor.B < 64))
                            {
                                if (KW_0R_1)
                                {
                                    rawData[q] = 0;
                                }
                                else
                                {
                                    rawData[q] = 1;
                                }
                            }
                            else
                            {
                                if (KW_0R_1)
                                {
                                    rawData[q] = 0;
                                }
                                else
                                {
                                    rawData[q] = 1;
                                }
                            }
                            q++;
                        }
                    }

                    if (stepping < 8)
                    {
                        for (int i = 0; i < stepping; i++)
                        {
                            rawData[q] = 1;
                            q++;
                        }
                    }
                }
            }
            // Only the working copy made at the start is disposed; the caller's bitmap is left
            // alone.
            image1.Dispose();
            return rawData;
        }

        /// <summary>
        /// Starts storing the loaded image in the selected slot. Flash must be erased first, so
        /// this only sends the erase with sendImageAfterErease = 1, and the erase replies then
        /// start sendImageToFlash. SD needs no erase and starts sending at once. With neither box
        /// checked, nothing is sent.
        /// </summary>
        private void Write_Image_bt_Click(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            // The whole reordered image is pending.
            G_image_cnt_num = G_byte_image.Length;
            
            if(checkBoxFlash.Checked)
            {
                // Packets are read from G_byte_image starting at offset 0.
                G_sign_add = 0;
                sendImageAfterErease = 1;
                display_message("Erease " + image_sel.Text + "\r\n");
                // Slot numbers on the wire start at 1, so list index 0 is slot 1. Block 0 is
                // erased first.
                ereaseFlashBlock((byte)(image_sel.SelectedIndex + 1), 0);
            }
            else if (checkBoxSD.Checked)
            {
                G_sign_add = 0;
                sendImageToSD();
            }
            
        }

        /// <summary>
        /// With Flash or SD checked, one command shows an image already stored on the device.
        /// Otherwise the loaded image is streamed from its start in 8192-byte 0xC0 packets.
        /// </summary>
        private void Display_Image_bt_Click(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            if (checkBoxFlash.Checked)
            {
                display_message("Display Image From "+ image_sel.Text +"(Flash)\r\n");
                sendImageToEPDFromFlash();
            }
            else if (checkBoxSD.Checked)
            {
                display_message("Display Image From " + image_sel.Text + "(SD Card)\r\n");
                sendImageToEPDFromSD();
            }
            else
            {
                display_message("Display Image From AP\r\n");
                G_sign_add = 0;
                G_image_cnt_num = G_byte_image.Length;
                sendImageToEPD();
            }
        }

        /// <summary>
        /// Flash removal is an erase with sendImageAfterErease = 0, so the erase replies start no
        /// write. With 31.5" checked, both blocks of the slot are still erased through the
        /// Erease_Flash31_0_Done step.
        /// </summary>
        private void Remove_Image_bt_Click(object sender, EventArgs e)
        {
            progressBar1.Value = 0;
            if (checkBoxFlash.Checked)
            {
                display_message("Remove Image From " + image_sel.Text + "(Flash)\r\n");
                sendImageAfterErease = 0;
                ereaseFlashBlock((byte)(image_sel.SelectedIndex + 1), 0);
            }
            else if (checkBoxSD.Checked)
            {
                display_message("Remove Image From " + image_sel.Text + "(SD Card)\r\n");
                deleteSDImage((byte)(image_sel.SelectedIndex + 1));
            }
        }

        /// <summary>
        /// Sends one panel packet from G_sign_add. With fewer than 8192 bytes left, the rest goes
        /// out as the last packet and the bar is filled. Otherwise 8192 bytes go out, the offset
        /// advances, and the name Write_Image_EPD_Done makes the reply call this method again.
        /// Example: 20000 bytes go out as 8192, 8192 and 3616.
        /// </summary>
        private void sendImageToEPD()
        {
            G_image_msb = 0;

            if (G_image_cnt_num < 8192)
            {
                Img_min = 1;
                image_write(G_image_cnt_num);
                G_image_cnt_num = 0;
                // The bar is filled on the last packet, whatever its step count was.
                progressBar1.Value = progressBar1.Maximum;
            }
            else
            {

                Img_min = 0;
                image_write(8192);
                G_image_cnt_num = G_image_cnt_num - 8192;
                G_sign_add = G_sign_add + 8192;
                progressBar1.Value = progressBar1.Value + 1;
                G_fb_cmd = 1; G_fb_name = "Write_Image_EPD_Done";
            }
        }
        /// <summary>
        /// Asks the device to show the image stored in the selected flash slot; no image data is
        /// sent.
        /// </summary>
        private void sendImageToEPDFromFlash()
        {
            G_image_msb = 0;

            image_flash_write(0, (byte)(image_sel.SelectedIndex + 1), 0);

            
        }

        /// <summary>
        /// Here the pending name is set before the write, the reverse of image_flash_write. Both
        /// orders work because replies are processed on the UI thread after this method returns.
        /// </summary>
        private void sendImageToEPDFromSD()
        {
            G_image_msb = 0;
            G_fb_cmd = 1; G_fb_name = "Write_Image_EPD_From_SD_Done";

            image_to_epd_from_sd( (byte)(image_sel.SelectedIndex + 1));


        }

        /// <summary>
        /// Sends one flash packet and sets the pending name so that the reply sends the next one.
        /// image_burn_in only builds and writes the packet, so the offset and remaining count are
        /// updated here. Example for 13.3" (960000 bytes): 117 packets of 8192 under
        /// Write_Image_Flash_Keep, then 1536 bytes under Write_Image_Flash_Done.
        /// </summary>
        private void sendImageToFlash()
        {
            G_image_msb = 0;

            // The last short packet goes to block 0 for 13.3" and to block 1 for 31.5", the same
            // blocks their preceding full packets went to.
            if (checkBox133.Checked && G_image_cnt_num < 8192)
            {
                Img_min = 1;
                image_burn_in(G_image_cnt_num, (byte)(image_sel.SelectedIndex + 1), 0);
                G_sign_add = 0;
                G_image_cnt_num = 0;
                progressBar1.Value = progressBar1.Maximum;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_Flash_Done";
            }
            else if (checkBox312.Checked && G_image_cnt_num < 8192)
            {
                Img_min = 1;
                image_burn_in(G_image_cnt_num, (byte)(image_sel.SelectedIndex + 1), 1);
                G_sign_add = 0;
                G_image_cnt_num = 0;
                progressBar1.Value = progressBar1.Maximum;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_Flash_Done";
            }
            else if (checkBox312.Checked && G_image_cnt_num == 1157120)    // 5120+(8192*140)=1157120
            {
                // When exactly 1157120 bytes remain, a 5120-byte packet goes to block 0. That
                // leaves 140 full packets, which the next branch sends to block 1.
                Img_min = 0;
                image_burn_in(5120, (byte)(image_sel.SelectedIndex + 1), 0);
                G_sign_add = G_sign_add + 5120;
                G_image_cnt_num = G_image_cnt_num - 5120;
                progressBar1.Value = progressBar1.Value + 1;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_Flash_Keep";
            }
            else if (checkBox312.Checked && G_image_cnt_num < 1157120)
            {
                // Below 1157120 bytes, but still at least 8192, full packets go to block 1.
                Img_min = 0;
                image_burn_in(0x2000, (byte)(image_sel.SelectedIndex + 1), 1);
                G_sign_add = G_sign_add + 8192;
                G_image_cnt_num = G_image_cnt_num - 8192;
                progressBar1.Value = progressBar1.Value + 1;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_Flash_Keep";
            }
            else
            {
                // Every other case, including 31.5" counts above 1157120, sends 8192 bytes to
                // block 0. For 31.5", the first 140 packets (1,146,880 of 2,304,000 bytes) go out
                // here, leaving exactly 1157120 bytes for the branch above.
                Img_min = 0;
                image_burn_in(0x2000, (byte)(image_sel.SelectedIndex + 1),0);
                G_sign_add = G_sign_add + 8192;
                G_image_cnt_num = G_image_cnt_num - 8192;
                progressBar1.Value = progressBar1.Value + 1;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_Flash_Keep";
            }
        }

        /// <summary>
        /// Sends one SD packet; image_to_sd updates G_sign_add and G_image_cnt_num itself. With
        /// fewer than 8192 bytes left the pending name is Write_Image_SD_Done, which ends the
        /// chain. Otherwise the name Write_Image_SD_Keep makes the reply call this method again.
        /// </summary>
        private void sendImageToSD()
        {
            G_image_msb = 0;

            display_message("sendImageToEPD: G_image_cnt_num = " + G_image_cnt_num.ToString() + "\r\n");

            if (G_image_cnt_num < 8192)
            {
                Img_min = 1;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_SD_Done";
                image_to_sd(G_image_cnt_num, (byte)(image_sel.SelectedIndex + 1));
            }
            else
            {
                Img_min = 1;
                G_fb_cmd = 1;
                G_fb_name = "Write_Image_SD_Keep";
                image_to_sd(8192, (byte)(image_sel.SelectedIndex + 1));
            }
        }

        /// <summary>
        /// Accepts only 960000 packed bytes with 13.3" checked or 1843200 bytes with 31.5" checked,
        /// and fills the two 7-byte tables for them. Any other pairing shows a message and sets
        /// G_image_cnt_num to 0, which Load_Image_bt_Click treats as a rejected image.
        /// </summary>
        private void Image_address_Calculation()
        {
            switch (G_image_cnt_num)
            {
                case 960000:
                    if (checkBox133.Checked)
                    {
                        img_add_srart_1[0] = 0x30;
                        img_add_srart_1[1] = 0xE0;
                        img_add_srart_1[2] = 0x90;
                        img_add_srart_1[3] = 0x40;
                        img_add_srart_1[4] = 0xF0;
                        img_add_srart_1[5] = 0xA0;
                        img_add_srart_1[6] = 0x50;

                        img_add_srart_2[0] = 0x00;
                        img_add_srart_2[1] = 0x0E;
                        img_add_srart_2[2] = 0x1D;
                        img_add_srart_2[3] = 0x2C;
                        img_add_srart_2[4] = 0x3A;
                        img_add_srart_2[5] = 0x49;
                        img_add_srart_2[6] = 0x58;
                    }
                    else
                    {
                        G_image_cnt_num = 0;
                        MessageBox.Show(this, "Please check your setting or image resolution!", "Image Calculation", MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                    break;
                case 1843200:
                    if (checkBox312.Checked)
                    {
                        img_add_srart_1[1] = 0xE0;
                        img_add_srart_1[2] = 0x90;
                        img_add_srart_1[3] = 0x40;
                        img_add_srart_1[4] = 0xF0;
                        img_add_srart_1[5] = 0xA0;
                        img_add_srart_1[6] = 0x50;

                        img_add_srart_2[0] = 0x00;
                        img_add_srart_2[1] = 0x0E;
                        img_add_srart_2[2] = 0x1D;
                        img_add_srart_2[3] = 0x2C;
                        img_add_srart_2[4] = 0x3A;
                        img_add_srart_2[5] = 0x49;
                        img_add_srart_2[6] = 0x58;
                    }
                    else
                    {
                        G_image_cnt_num = 0;
                        MessageBox.Show(this, "Please check your setting or image resolution!", "Image Calculation", MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                    break;
                default:
                    G_image_cnt_num = 0;
                    MessageBox.Show(this, "Please check your setting or image resolution!", "Image Calculation", MessageBoxButtons.OK, MessageBoxIcon.Question);
                    break;
           }
        }

        /// <summary>
        /// Builds a panel packet: C0 00 00 00, the length high and low bytes, image_count bytes
        /// from G_byte_image at G_sign_add, then their 8-bit sum, image_count + 7 bytes in all.
        /// Example: 8192 bytes give length bytes 0x20 0x00 and an 8199-byte packet. The caller
        /// advances G_sign_add afterwards.
        /// </summary>
        private void image_write(int image_count)
        {
            G_byte_num = image_count + 7; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];

            G_Sent_customer_data[0] = 0xC0;
            G_Sent_customer_data[1] = 0x00;
            G_Sent_customer_data[2] = 0x00;
            G_Sent_customer_data[3] = 0x00;
            G_Sent_customer_data[4] = (byte)(image_count / 256);
            G_Sent_customer_data[5] = (byte)(image_count % 256);

            byte sum = 0;
            for (int i = 0; i < image_count; i++)
            {
                G_Sent_customer_data[6 + i] = G_byte_image[i + G_sign_add];
                // byte += wraps modulo 256, so the checksum is the low eight bits of the data sum.
                sum += G_Sent_customer_data[6 + i];
            }
            G_Sent_customer_data[6 + image_count] = sum;


            sent_customer_cmd();

        }

        /// <summary>
        /// Six-byte C4 00 command with the flash slot in byte 2 and the block in byte 3;
        /// image_count is not written into the packet.
        /// </summary>
        private void image_flash_write(int image_count, byte add1, byte add2)
        {
            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];

            G_Sent_customer_data[0] = 0xC4;
            G_Sent_customer_data[1] = 0x00;
            G_Sent_customer_data[2] = add1;
            G_Sent_customer_data[3] = add2;
            G_Sent_customer_data[4] = 0x00;
            G_Sent_customer_data[5] = 0x00;

            sent_customer_cmd();

            G_fb_cmd = 1;
            G_fb_name = "Display_Flash_Done";
        }

private void wf_burn_in_reg(int wf_data_count)
        {
        }
        private void wf_burn_in_flash(int wf_data_count, byte add1, byte add2)
        {
        }

        private void wf_burn_in_otp(int wf_data_count)
        {
        }

        /// <summary>
        /// Same layout as image_write, with the header C2 00 slot block. The caller passes the slot
        /// (list index + 1) and the block, and updates G_sign_add and G_image_cnt_num itself.
        /// </summary>
        private void image_burn_in(int image_count, byte add1, byte add2)
        {

            G_byte_num = image_count + 7; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];

            G_Sent_customer_data[0] = 0xC2;
            G_Sent_customer_data[1] = 0x00;
            G_Sent_customer_data[2] = add1;
            G_Sent_customer_data[3] = add2;
            G_Sent_customer_data[4] = (byte)(image_count / 256);
            G_Sent_customer_data[5] = (byte)(image_count % 256);

            byte sum = 0;
            for (int i = 0; i < image_count; i++)
            {
                G_Sent_customer_data[6 + i] = G_byte_image[i + G_sign_add];
                sum += G_Sent_customer_data[6 + i];

            }
            G_Sent_customer_data[6 + image_count] = sum;

            display_message("crc_cnt=" + sum.ToString() + ", image_count=" + image_count.ToString() + "\r\n");


            sent_customer_cmd();          

       
        }

        /// <summary>
        /// SD form of the packet: header C2 01, the slot number and 0, then the length, data and
        /// sum. Unlike image_burn_in, it advances G_image_cnt_num, G_sign_add and the progress bar
        /// itself, so sendImageToSD does not.
        /// </summary>
        private void image_to_sd(int image_count, byte imageN)
        {

            G_byte_num = image_count + 7; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];

            G_Sent_customer_data[0] = 0xC2;
            G_Sent_customer_data[1] = 0x01;
            G_Sent_customer_data[2] = imageN;
            G_Sent_customer_data[3] = 0;
            G_Sent_customer_data[4] = (byte)(image_count / 256);
            G_Sent_customer_data[5] = (byte)(image_count % 256);

            byte sum = 0;
            for (int i = 0; i < image_count; i++)
            {
                G_Sent_customer_data[6 + i] = G_byte_image[i + G_sign_add];
                sum += G_Sent_customer_data[6 + i];

            }
            G_Sent_customer_data[6 + image_count] = sum;

            display_message("crc_cnt=" + sum.ToString() + ", image_count=" + image_count.ToString() + "\r\n");


            sent_customer_cmd();

            G_image_cnt_num = G_image_cnt_num - image_count;
            G_sign_add = G_sign_add + image_count;
            progressBar1.Value = progressBar1.Value + 1;
        }

        /// <summary>
        /// Six-byte 0xC4 command asking the device to show SD slot imageN.
        /// </summary>
        private void image_to_epd_from_sd(byte imageN)
        {
            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];
            G_Sent_customer_data[0] = 0xC4;
            // When checked, byte 1 is 0x11 instead of 0x01; the two values differ only in bit 4
            // (0x10).
            if(checkBox_readSDNoDisplay.Checked)
            {
                G_Sent_customer_data[1] = 0x11;
            }else
            {
                G_Sent_customer_data[1] = 0x01;  //data0 bit4=1 no display
            }
            
            G_Sent_customer_data[2] = imageN;
            G_Sent_customer_data[3] = 0;
            G_Sent_customer_data[4] = 0;
            G_Sent_customer_data[5] = 0;

            sent_customer_cmd();


        }

        /// <summary>
        /// checkBox1 and checkBox2 exclude each other: checking one clears the other.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked == true)
                checkBox1.Checked = false;
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
                checkBox2.Checked = false;
        }

        /// <summary>
        /// 13.3" and 31.5" exclude each other. Clearing the other box raises its own handler, so
        /// EnableControls runs twice; the result is the same because it reads only current values.
        /// </summary>
        private void checkBox133_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox133.Checked == true)
            {
                checkBox312.Checked = false;
            }
            EnableControls();
        }

        private void checkBox312_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox312.Checked == true)
            {
                checkBox133.Checked = false;
            }
            EnableControls();
        }

        private void checkBox_rotate90_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by Flash and SD: checking one clears the other. Switching from SD to Flash also
        /// shows the reminder to press Reset.
        /// </summary>
        private void checkBoxFlashSD_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(checkBoxFlash))
            {
                if (checkBoxFlash.Checked == true)
                {
                    if (checkBoxSD.Checked == true)
                    {
                        checkBoxSD.Checked = false;
                        MessageBox.Show(this, "If the SD card has been operated, you need to press the Reset button to initialize the Flash correctly.", "Gentle Reminders", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                }
            }
            else if (sender.Equals(checkBoxSD))
            {
                if (checkBoxSD.Checked == true)
                {
                    checkBoxFlash.Checked = false;
                }
            }
            EnableControls();
        }

        /// <summary>
        /// Refills set_val_sel for the chosen setting. Both VCOM entries give 81 values from 0 to
        /// -4 in steps of 0.05, so index i means -0.05 * i. Temperature gives 89 values from -25 to
        /// 63.
        /// </summary>
        private void epd_setting_sel_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_val_sel.Enabled = true;
            set_val_sel.Items.Clear();
            String[] val_sel_s = null;
            set_val_sel.Text = "--";
            switch (epd_setting_sel.SelectedIndex)
            {
                case 0:
                    val_sel_s = new String[81];
                    for (int i = 0; i <= 80; i++)
                    {
                        val_sel_s[i] = (-(i * 0.05)).ToString();
                    }
                    break;
                case 1:
                    val_sel_s = new String[81];
                    for (int i = 0; i <= 80; i++)
                    {
                        val_sel_s[i] = (-(i * 0.05)).ToString();
                    }
                    break;
                case 2:
                    val_sel_s = new String[89];
                    for (int i = 0; i <= 88; i++)
                    {
                        val_sel_s[i] = (i - 25).ToString();
                    }
                    break;
                default:
                    val_sel_s = new String[1];
                    val_sel_s[0] = " ";
                    break;
            }
            set_val_sel.Items.AddRange(val_sel_s);
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Six-byte C1 01 command that removes SD slot add1; the reply is logged under
        /// Delete_Image_SD_Done.
        /// </summary>
        private void deleteSDImage(byte add1)
        {
            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code

            G_Sent_customer_data = new byte[G_byte_num];

            G_Sent_customer_data[0] = 0xC1;
            G_Sent_customer_data[1] = 0x01;
            G_Sent_customer_data[2] = add1;
            G_Sent_customer_data[3] = 0x00;
            G_Sent_customer_data[4] = 0x00;
            G_Sent_customer_data[5] = 0x00;

            sent_customer_cmd();

            G_fb_cmd = 1;
            G_fb_name = "Delete_Image_SD_Done";
        }

        /// <summary>
        /// Sends C1 00 slot block and picks the pending name from the arguments. Slot 0 with block
        /// 0 or 1 has its own names. Slots from 1 upward with 31.5" checked use the Flash31 names,
        /// so the reply for block 0 leads on to block 1. Every other case uses Erease_Flash_Done.
        /// </summary>
        private void ereaseFlashBlock(byte add1, byte add2)
        {
            G_byte_num = 6; //Total SIZE=Length_H, Length_L, cmd_set, cmd_code
            G_Sent_customer_data = new byte[G_byte_num];
            G_Sent_customer_data[0] = 0xC1;
            G_Sent_customer_data[1] = 0x00;
            G_Sent_customer_data[2] = add1;
            G_Sent_customer_data[3] = add2;
            G_Sent_customer_data[4] = 0x00;
            G_Sent_customer_data[5] = 0x00;
            sent_customer_cmd();

            G_fb_cmd = 1;
            if (add1 == 0 && add2 == 0)
            {
                G_fb_name = "Erease_Flash_WF_Done";
            }
            else if (add1 == 0 && add2 == 1)
            {
                G_fb_name = "Erease_Flash_OS_Done";
            }
            else if (checkBox312.Checked && add1 > 0 && add2 == 0)
            {
                G_fb_name = "Erease_Flash31_0_Done";
            }
            else if (checkBox312.Checked && add1 > 0 && add2 == 1)
            {
                G_fb_name = "Erease_Flash31_1_Done";
            }
            else
            {
                G_fb_name = "Erease_Flash_Done";
            }
        }
        /// <summary>
        /// Second erase step for 31.5": block 1 of the same selected slot.
        /// </summary>
        private void ereaseFlashBlock2()
        {
            ereaseFlashBlock((byte)(image_sel.SelectedIndex + 1), 1);
        }
    }
}

namespace E6_WF_Display_Tool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.connect_bt = new System.Windows.Forms.Button();
            this.file_sel = new System.Windows.Forms.ComboBox();
            this.Load_File = new System.Windows.Forms.Button();
            this.Write_File = new System.Windows.Forms.Button();
            this.com_port = new System.Windows.Forms.ComboBox();
            this.tmrCheckComPorts = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.LOGO = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.image_box = new System.Windows.Forms.PictureBox();
            this.Load_Image_bt = new System.Windows.Forms.Button();
            this.Write_Image_bt = new System.Windows.Forms.Button();
            this.Display_Image_bt = new System.Windows.Forms.Button();
            this.Remove_Image_bt = new System.Windows.Forms.Button();
            this.get_val_bt = new System.Windows.Forms.Button();
            this.set_val_bt = new System.Windows.Forms.Button();
            this.display_color_bt = new System.Windows.Forms.Button();
            this.set_val_sel = new System.Windows.Forms.ComboBox();
            this.os_par_bt = new System.Windows.Forms.Button();
            this.color_sel = new System.Windows.Forms.ComboBox();
            this.time_interval_hh_sel = new System.Windows.Forms.ComboBox();
            this.time_interval_mm_sel = new System.Windows.Forms.ComboBox();
            this.time_interval_ss_sel = new System.Windows.Forms.ComboBox();
            this.set_display_source_sel = new System.Windows.Forms.ComboBox();
            this.send_A1_bt = new System.Windows.Forms.Button();
            this.send_A2_bt = new System.Windows.Forms.Button();
            this.send_A3_bt = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.device_name = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.epd_setting_sel = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox133 = new System.Windows.Forms.CheckBox();
            this.checkBox312 = new System.Windows.Forms.CheckBox();
            this.checkBox_rotate90 = new System.Windows.Forms.CheckBox();
            this.checkBox_readSDNoDisplay = new System.Windows.Forms.CheckBox();
            this.checkBoxFlash = new System.Windows.Forms.CheckBox();
            this.checkBoxSD = new System.Windows.Forms.CheckBox();
            this.Display_image = new System.Windows.Forms.Button();
            this.image_sel = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.Load_Flash_Data = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LOGO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image_box)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // connect_bt
            // 
            this.connect_bt.Location = new System.Drawing.Point(235, 15);
            this.connect_bt.Name = "connect_bt";
            this.connect_bt.Size = new System.Drawing.Size(70, 23);
            this.connect_bt.TabIndex = 0;
            this.connect_bt.Text = "connect";
            this.connect_bt.UseVisualStyleBackColor = true;
            this.connect_bt.Click += new System.EventHandler(this.connect_bt_Click);
            // 
            // file_sel
            // 
            this.file_sel.Items.AddRange(new object[] {
            "WF For register",
            "WF For OTP ",
            "WF For Flash "});
            this.file_sel.Location = new System.Drawing.Point(5, 15);
            this.file_sel.Name = "file_sel";
            this.file_sel.Size = new System.Drawing.Size(100, 20);
            this.file_sel.TabIndex = 18;
            this.file_sel.Text = "--";
            // 
            // Load_File
            // 
            this.Load_File.Enabled = false;
            this.Load_File.Location = new System.Drawing.Point(110, 15);
            this.Load_File.Name = "Load_File";
            this.Load_File.Size = new System.Drawing.Size(40, 23);
            this.Load_File.TabIndex = 12;
            this.Load_File.Text = "Load";
            this.Load_File.UseVisualStyleBackColor = true;
            this.Load_File.Click += new System.EventHandler(this.Load_File_Click);
            // 
            // Write_File
            // 
            this.Write_File.Enabled = false;
            this.Write_File.Location = new System.Drawing.Point(110, 40);
            this.Write_File.Name = "Write_File";
            this.Write_File.Size = new System.Drawing.Size(40, 23);
            this.Write_File.TabIndex = 7;
            this.Write_File.Text = "Write";
            this.Write_File.UseVisualStyleBackColor = true;
            this.Write_File.Click += new System.EventHandler(this.Write_File_Click);
            // 
            // com_port
            // 
            this.com_port.Items.AddRange(new object[] {
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5",
            "COM6"});
            this.com_port.Location = new System.Drawing.Point(150, 15);
            this.com_port.Name = "com_port";
            this.com_port.Size = new System.Drawing.Size(75, 20);
            this.com_port.Sorted = true;
            this.com_port.TabIndex = 3;
            this.com_port.Text = "COM1";
            // 
            // tmrCheckComPorts
            // 
            this.tmrCheckComPorts.Enabled = true;
            this.tmrCheckComPorts.Interval = 500;
            this.tmrCheckComPorts.Tick += new System.EventHandler(this.tmrCheckComPorts_Tick);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.Black;
            this.textBox1.ForeColor = System.Drawing.Color.LawnGreen;
            this.textBox1.Location = new System.Drawing.Point(16, 245);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(709, 160);
            this.textBox1.TabIndex = 4;
            // 
            // display_color_bt
            // 
            this.display_color_bt.Enabled = false;
            this.display_color_bt.Location = new System.Drawing.Point(15, 410);
            this.display_color_bt.Name = "display_color";
            this.display_color_bt.Size = new System.Drawing.Size(75, 23);
            this.display_color_bt.TabIndex = 36;
            this.display_color_bt.Text = "OtherDisplay";
            this.display_color_bt.UseVisualStyleBackColor = true;
            this.display_color_bt.Click += new System.EventHandler(this.display_color_Click);
            // 
            // color_sel
            // 
            this.color_sel.Enabled = true;
            this.color_sel.Items.AddRange(new object[] {
            "Color Bar",
            "Black",
            "White",
            "Yellow",
            "Red",
            "Blue",
            "Green",
            "EPD SRAM"});
            this.color_sel.Location = new System.Drawing.Point(15, 435);
            this.color_sel.Name = "color_sel";
            this.color_sel.Size = new System.Drawing.Size(75, 23);
            this.color_sel.TabIndex = 37;
            this.color_sel.Text = "--";
            // 
            // os_par_bt
            // 
            this.os_par_bt.Enabled = false;
            this.os_par_bt.Location = new System.Drawing.Point(100, 410);
            this.os_par_bt.Name = "os_par_bt";
            this.os_par_bt.Size = new System.Drawing.Size(205, 23);
            this.os_par_bt.Text = "Set Parameters";
            this.os_par_bt.UseVisualStyleBackColor = true;
            this.os_par_bt.Click += new System.EventHandler(this.write_os_par_Click);
            // 
            // time_interval_hh_sel
            // 
            this.time_interval_hh_sel.Enabled = true;
            string[] hh_items = new string[25];
            for (int i = 0; i < 25; i++)
            {
                hh_items[i] = i.ToString();
            }
            this.time_interval_hh_sel.Items.AddRange(hh_items);
            this.time_interval_hh_sel.Location = new System.Drawing.Point(185, 435);
            this.time_interval_hh_sel.Name = "time_interval_hh_sel";
            this.time_interval_hh_sel.Size = new System.Drawing.Size(35, 23);
            this.time_interval_hh_sel.Text = "hh";
            // 
            // time_interval_mm_sel
            // 
            this.time_interval_mm_sel.Enabled = true;
            string[] mm_items = new string[60];
            for (int i = 0; i < 60; i++)
            {
                mm_items[i] = i.ToString();
            }
            this.time_interval_mm_sel.Items.AddRange(mm_items);
            this.time_interval_mm_sel.Location = new System.Drawing.Point(225, 435);
            this.time_interval_mm_sel.Name = "time_interval_mm_sel";
            this.time_interval_mm_sel.Size = new System.Drawing.Size(35, 23);
            this.time_interval_mm_sel.Text = "mm";
            // 
            // time_interval_ss_sel
            // 
            this.time_interval_ss_sel.Enabled = true;
            string[] ss_items = new string[60];
            for (int i = 0; i < 60; i++)
            {
                ss_items[i] = i.ToString();
            }
            this.time_interval_ss_sel.Items.AddRange(ss_items);
            this.time_interval_ss_sel.Location = new System.Drawing.Point(265, 435);
            this.time_interval_ss_sel.Name = "time_interval_ss_sel";
            this.time_interval_ss_sel.Size = new System.Drawing.Size(35, 23);
            this.time_interval_ss_sel.Text = "ss";
            // 
            // set_display_source_sel
            // 
            this.set_display_source_sel.Enabled = true;
            this.set_display_source_sel.Items.AddRange(new object[] {
            "Flash",
            "SD"});
            this.set_display_source_sel.Location = new System.Drawing.Point(100, 435);
            this.set_display_source_sel.Name = "SetSourceSel";
            this.set_display_source_sel.Size = new System.Drawing.Size(75, 23);
            this.set_display_source_sel.Text = "Source";
            // 
            // send_A1_bt
            // 
            this.send_A1_bt.Enabled = true;
            this.send_A1_bt.Location = new System.Drawing.Point(316, 420);
            this.send_A1_bt.Name = "0xA1";
            this.send_A1_bt.Size = new System.Drawing.Size(75, 23);
            this.send_A1_bt.TabIndex = 38;
            this.send_A1_bt.Text = "0xA1";
            this.send_A1_bt.UseVisualStyleBackColor = true;
            this.send_A1_bt.Click += new System.EventHandler(this.Send_A1_Click);
            this.send_A1_bt.Visible = false;
            this.send_A1_bt.Enabled = false;
            // 
            // send_A2_bt
            // 
            this.send_A2_bt.Enabled = true;
            this.send_A2_bt.Location = new System.Drawing.Point(416, 420);
            this.send_A2_bt.Name = "0xA2";
            this.send_A2_bt.Size = new System.Drawing.Size(75, 23);
            this.send_A2_bt.TabIndex = 39;
            this.send_A2_bt.Text = "0xA2";
            this.send_A2_bt.UseVisualStyleBackColor = true;
            this.send_A2_bt.Click += new System.EventHandler(this.Send_A2_Click);
            this.send_A2_bt.Visible = false;
            this.send_A2_bt.Enabled = false;
            // 
            // send_A3_bt
            // 
            this.send_A3_bt.Enabled = true;
            this.send_A3_bt.Location = new System.Drawing.Point(516, 420);
            this.send_A3_bt.Name = "0xA3";
            this.send_A3_bt.Size = new System.Drawing.Size(75, 23);
            this.send_A3_bt.TabIndex = 40;
            this.send_A3_bt.Text = "0xA3";
            this.send_A3_bt.UseVisualStyleBackColor = true;
            this.send_A3_bt.Click += new System.EventHandler(this.Send_A3_Click);
            this.send_A3_bt.Visible = false;
            this.send_A3_bt.Enabled = false;
            // 
            // LOGO
            // 
            this.LOGO.Image = ((System.Drawing.Image)(resources.GetObject("LOGO.Image")));
            this.LOGO.InitialImage = ((System.Drawing.Image)(resources.GetObject("LOGO.InitialImage")));
            this.LOGO.Location = new System.Drawing.Point(12, 9);
            this.LOGO.Name = "LOGO";
            this.LOGO.Size = new System.Drawing.Size(96, 49);
            this.LOGO.TabIndex = 5;
            this.LOGO.TabStop = false;
            this.LOGO.Click += new System.EventHandler(this.LOGO_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(16, 211);
            this.progressBar1.Maximum = 1126;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(311, 16);
            this.progressBar1.TabIndex = 19;
            // 
            // image_box
            // 
            this.image_box.BackColor = System.Drawing.Color.White;
            this.image_box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.image_box.Location = new System.Drawing.Point(18, 21);
            this.image_box.Name = "image_box";
            this.image_box.Size = new System.Drawing.Size(276, 192);
            this.image_box.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.image_box.TabIndex = 20;
            this.image_box.TabStop = false;
            // 
            // Load_Image_bt
            // 
            this.Load_Image_bt.Enabled = false;
            this.Load_Image_bt.Location = new System.Drawing.Point(300, 70);
            this.Load_Image_bt.Name = "Load_Image_bt";
            this.Load_Image_bt.Size = new System.Drawing.Size(50, 23);
            this.Load_Image_bt.TabIndex = 21;
            this.Load_Image_bt.Text = "LOAD";
            this.Load_Image_bt.UseVisualStyleBackColor = true;
            this.Load_Image_bt.Click += new System.EventHandler(this.Load_Image_bt_Click);
            // 
            // Write_Image_bt
            // 
            this.Write_Image_bt.Enabled = false;
            this.Write_Image_bt.Location = new System.Drawing.Point(300, 115);
            this.Write_Image_bt.Name = "Write_Image_bt";
            this.Write_Image_bt.Size = new System.Drawing.Size(50, 23);
            this.Write_Image_bt.TabIndex = 22;
            this.Write_Image_bt.Text = "WRITE";
            this.Write_Image_bt.UseVisualStyleBackColor = true;
            this.Write_Image_bt.Visible = false;
            this.Write_Image_bt.Click += new System.EventHandler(this.Write_Image_bt_Click);
            // 
            // Remove_Image_bt
            // 
            this.Remove_Image_bt.Enabled = false;
            this.Remove_Image_bt.Location = new System.Drawing.Point(350, 115);
            this.Remove_Image_bt.Name = "Remove_Image_bt";
            this.Remove_Image_bt.Size = new System.Drawing.Size(50, 23);
            this.Remove_Image_bt.TabIndex = 22;
            this.Remove_Image_bt.Text = "DEL";
            this.Remove_Image_bt.UseVisualStyleBackColor = true;
            this.Remove_Image_bt.Visible = false;
            this.Remove_Image_bt.Click += new System.EventHandler(this.Remove_Image_bt_Click);
            // 
            // Display_Image_bt
            // 
            this.Display_Image_bt.Enabled = false;
            this.Display_Image_bt.Location = new System.Drawing.Point(300, 155);
            this.Display_Image_bt.Name = "Display_Image_bt";
            this.Display_Image_bt.Size = new System.Drawing.Size(100, 23);
            this.Display_Image_bt.TabIndex = 22;
            this.Display_Image_bt.Text = "Send To EPD";
            this.Display_Image_bt.UseVisualStyleBackColor = true;
            this.Display_Image_bt.Visible = false;
            this.Display_Image_bt.Click += new System.EventHandler(this.Display_Image_bt_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.device_name);
            this.groupBox1.Controls.Add(this.connect_bt);
            this.groupBox1.Controls.Add(this.com_port);
            this.groupBox1.Location = new System.Drawing.Point(15, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 45);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "COM port";
            // 
            // device_name
            // 
            this.device_name.AutoSize = true;
            this.device_name.Location = new System.Drawing.Point(5, 20);
            this.device_name.Name = "device_name";
            this.device_name.Size = new System.Drawing.Size(40, 12);
            this.device_name.TabIndex = 4;
            this.device_name.Text = "Device:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Load_File);
            this.groupBox2.Controls.Add(this.Write_File);
            this.groupBox2.Controls.Add(this.file_sel);
            this.groupBox2.Location = new System.Drawing.Point(15, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(155, 70);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "File";
            this.groupBox2.Visible = false;
            this.groupBox2.Enabled = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.image_sel);
            this.groupBox3.Controls.Add(this.image_box);
            this.groupBox3.Controls.Add(this.Load_Image_bt);
            this.groupBox3.Controls.Add(this.Write_Image_bt);
            this.groupBox3.Controls.Add(this.Display_Image_bt);
            this.groupBox3.Controls.Add(this.Remove_Image_bt);
            this.groupBox3.Controls.Add(this.checkBox133);
            this.groupBox3.Controls.Add(this.checkBox312);
            this.groupBox3.Controls.Add(this.checkBox_rotate90);
            this.groupBox3.Controls.Add(this.checkBox_readSDNoDisplay);
            this.groupBox3.Controls.Add(this.checkBoxFlash);
            this.groupBox3.Controls.Add(this.checkBoxSD);
            this.groupBox3.Location = new System.Drawing.Point(339, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(414, 218);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Image";
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
            // 
            // epd_setting_sel
            // 
            this.epd_setting_sel.Items.AddRange(new object[] {
            "OTP VCOM",
            "EPD VCOM",
            "Temperature"});
            this.epd_setting_sel.Location = new System.Drawing.Point(5, 15);
            this.epd_setting_sel.Margin = new System.Windows.Forms.Padding(2);
            this.epd_setting_sel.Name = "epd_setting_sel";
            this.epd_setting_sel.Size = new System.Drawing.Size(100, 20);
            this.epd_setting_sel.TabIndex = 32;
            this.epd_setting_sel.Text = "--";
            this.epd_setting_sel.SelectedIndexChanged += new System.EventHandler(this.epd_setting_sel_SelectedIndexChanged);
            // 
            // set_val_sel
            // 
            this.set_val_sel.Enabled = true;
            string[] val_sel_items = null;
            this.set_val_sel.Location = new System.Drawing.Point(5, 40);
            this.set_val_sel.Name = "set_val_sel";
            this.set_val_sel.Size = new System.Drawing.Size(100, 20);
            this.set_val_sel.TabIndex = 50;
            this.set_val_sel.Text = "--";
            switch (this.epd_setting_sel.SelectedIndex)
            {
                case 0:
                case 1:
                    val_sel_items = new string[81];
                    for (int i = 0; i <= 80; i++)
                    {
                        val_sel_items[i] = (-(i * 0.05)).ToString();
                    }
                    this.set_val_sel.Items.AddRange(val_sel_items);
                    break;
                case 2:
                    val_sel_items = new string[89];
                    for (int i = 0; i <= 88; i++)
                    {
                        val_sel_items[i] = (i - 25).ToString();
                    }
                    break;
                default:
                    val_sel_items = new string[1];
                    val_sel_items[0] = " ";
                    break;
            }
            this.set_val_sel.Items.AddRange(val_sel_items);
            // 
            // get_val_bt
            // 
            this.get_val_bt.Enabled = false;
            this.get_val_bt.Location = new System.Drawing.Point(110, 15);
            this.get_val_bt.Name = "Get_Val_data";
            this.get_val_bt.Size = new System.Drawing.Size(40, 23);
            this.get_val_bt.TabIndex = 35;
            this.get_val_bt.Text = "Get";
            this.get_val_bt.UseVisualStyleBackColor = true;
            this.get_val_bt.Click += new System.EventHandler(this.Get_Val_Click);
            // 
            // set_val_bt
            // 
            this.set_val_bt.Enabled = false;
            this.set_val_bt.Location = new System.Drawing.Point(110, 40);
            this.set_val_bt.Name = "Set_Val_data";
            this.set_val_bt.Size = new System.Drawing.Size(40, 23);
            this.set_val_bt.TabIndex = 49;
            this.set_val_bt.Text = "Set";
            this.set_val_bt.UseVisualStyleBackColor = true;
            this.set_val_bt.Click += new System.EventHandler(this.Set_Val_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.epd_setting_sel);
            this.groupBox4.Controls.Add(this.get_val_bt);
            this.groupBox4.Controls.Add(this.set_val_bt);
            this.groupBox4.Controls.Add(this.set_val_sel);
            this.groupBox4.Location = new System.Drawing.Point(175, 115);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(155, 70);
            this.groupBox4.TabIndex = 51;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Value";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            this.groupBox4.Visible = false;
            this.groupBox4.Enabled = false;
            // 
            // checkBox133
            // 
            this.checkBox133.AutoSize = true;
            this.checkBox133.Location = new System.Drawing.Point(300, 20);
            this.checkBox133.Name = "checkBox133";
            this.checkBox133.Size = new System.Drawing.Size(55, 16);
            this.checkBox133.TabIndex = 41;
            this.checkBox133.Text = "13.3\"";
            this.checkBox133.UseVisualStyleBackColor = true;
            this.checkBox133.CheckedChanged += new System.EventHandler(this.checkBox133_CheckedChanged);
            // 
            // checkBox312
            // 
            this.checkBox312.AutoSize = true;
            this.checkBox312.Location = new System.Drawing.Point(362, 20);
            this.checkBox312.Name = "312";
            this.checkBox312.Size = new System.Drawing.Size(61, 16);
            this.checkBox312.TabIndex = 42;
            this.checkBox312.Text = "31.5\"";
            this.checkBox312.UseVisualStyleBackColor = true;
            this.checkBox312.CheckedChanged += new System.EventHandler(this.checkBox312_CheckedChanged);
            // 
            // checkBox_rotate90
            // 
            this.checkBox_rotate90.AutoSize = true;
            this.checkBox_rotate90.Location = new System.Drawing.Point(352, 70);
            this.checkBox_rotate90.Name = "rotate90";
            this.checkBox_rotate90.Size = new System.Drawing.Size(61, 16);
            this.checkBox_rotate90.TabIndex = 43;
            this.checkBox_rotate90.Text = "Ro-90";
            this.checkBox_rotate90.UseVisualStyleBackColor = true;
            this.checkBox_rotate90.CheckedChanged += new System.EventHandler(this.checkBox_rotate90_CheckedChanged);
            // 
            // checkBox_readSDNoDisplay
            // 
            this.checkBox_readSDNoDisplay.Visible = false;
            this.checkBox_readSDNoDisplay.Enabled = false;
            this.checkBox_readSDNoDisplay.AutoSize = true;
            this.checkBox_readSDNoDisplay.Location = new System.Drawing.Point(300, 180);
            this.checkBox_readSDNoDisplay.Name = "readSDNoDisplay";
            this.checkBox_readSDNoDisplay.Size = new System.Drawing.Size(100, 16);
            this.checkBox_readSDNoDisplay.TabIndex = 43;
            this.checkBox_readSDNoDisplay.Text = "No Display After";
            this.checkBox_readSDNoDisplay.UseVisualStyleBackColor = true;
            // 
            // checkBoxFlash
            // 
            this.checkBoxFlash.AutoSize = true;
            this.checkBoxFlash.Location = new System.Drawing.Point(300, 40);
            this.checkBoxFlash.Name = "Flash";
            this.checkBoxFlash.Size = new System.Drawing.Size(61, 16);
            this.checkBoxFlash.TabIndex = 44;
            this.checkBoxFlash.Text = "Flash";
            this.checkBoxFlash.UseVisualStyleBackColor = true;
            this.checkBoxFlash.CheckedChanged += new System.EventHandler(this.checkBoxFlashSD_CheckedChanged);
            // 
            // checkBoxSD
            // 
            this.checkBoxSD.AutoSize = true;
            this.checkBoxSD.Location = new System.Drawing.Point(362, 40);
            this.checkBoxSD.Name = "SD";
            this.checkBoxSD.Size = new System.Drawing.Size(61, 16);
            this.checkBoxSD.Text = "SD";
            this.checkBoxSD.UseVisualStyleBackColor = true;
            this.checkBoxSD.CheckedChanged += new System.EventHandler(this.checkBoxFlashSD_CheckedChanged);
            // 
            // image_sel
            // 
            this.image_sel.Enabled = false;
            this.image_sel.Items.AddRange(new object[] {
            "Image 01",
            "Image 02",
            "Image 03",
            "Image 04",
            "Image 05"});
            this.image_sel.Location = new System.Drawing.Point(300, 95);
            this.image_sel.Name = "image_sel";
            this.image_sel.Size = new System.Drawing.Size(88, 20);
            this.image_sel.TabIndex = 23;
            this.image_sel.Text = "--";
            this.image_sel.SelectedIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 478);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(771, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(112, 17);
            this.toolStripStatusLabel1.Text = "Spectra_6_Tool_V1.3_Customer_20240514";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("標楷體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(108, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 42);
            this.label1.TabIndex = 22;
            this.label1.Text = "Spectra 6 Tool\n(Customer)";
            // 
            // Load_Flash_Data
            // 
            this.Load_Flash_Data.Location = new System.Drawing.Point(869, 74);
            this.Load_Flash_Data.Name = "Load_Flash_Data";
            this.Load_Flash_Data.Size = new System.Drawing.Size(75, 23);
            this.Load_Flash_Data.TabIndex = 25;
            this.Load_Flash_Data.Text = "Read Data";
            this.Load_Flash_Data.UseVisualStyleBackColor = true;
            this.Load_Flash_Data.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(771, 500);
            this.Controls.Add(this.Load_Flash_Data);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.LOGO);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.display_color_bt);
            this.Controls.Add(this.os_par_bt);
            this.Controls.Add(this.color_sel);
            this.Controls.Add(this.time_interval_hh_sel);
            this.Controls.Add(this.time_interval_mm_sel);
            this.Controls.Add(this.time_interval_ss_sel);
            this.Controls.Add(this.set_display_source_sel);
            this.Controls.Add(this.send_A1_bt);
            this.Controls.Add(this.send_A2_bt);
            this.Controls.Add(this.send_A3_bt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Telroto";
            ((System.ComponentModel.ISupportInitialize)(this.LOGO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image_box)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button connect_bt;
        private System.Windows.Forms.ComboBox com_port;
        private System.Windows.Forms.Timer tmrCheckComPorts;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button Write_File;
        private System.Windows.Forms.Button Load_File;
        private System.Windows.Forms.PictureBox LOGO;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox file_sel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.PictureBox image_box;
        private System.Windows.Forms.Button Load_Image_bt;
        private System.Windows.Forms.Button Write_Image_bt;
        private System.Windows.Forms.Button Display_Image_bt;
        private System.Windows.Forms.Button Remove_Image_bt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox image_sel;
        private System.Windows.Forms.Label device_name;
        private System.Windows.Forms.Button Display_image;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Load_Flash_Data;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox epd_setting_sel;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Button get_val_bt;
        private System.Windows.Forms.Button display_color_bt;
        private System.Windows.Forms.ComboBox color_sel;
        private System.Windows.Forms.Button send_A1_bt;
        private System.Windows.Forms.Button send_A2_bt;
        private System.Windows.Forms.Button send_A3_bt;
        private System.Windows.Forms.CheckBox checkBox133;
        private System.Windows.Forms.CheckBox checkBox312;
        private System.Windows.Forms.CheckBox checkBox_rotate90;
        private System.Windows.Forms.CheckBox checkBox_readSDNoDisplay;
        private System.Windows.Forms.CheckBox checkBoxFlash;
        
        private System.Windows.Forms.Button os_par_bt;
        private System.Windows.Forms.ComboBox time_interval_hh_sel;
        private System.Windows.Forms.ComboBox time_interval_mm_sel;
        private System.Windows.Forms.ComboBox time_interval_ss_sel;
        

        private System.Windows.Forms.Button set_val_bt;
        private System.Windows.Forms.ComboBox set_val_sel;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxSD;
        private System.Windows.Forms.ComboBox set_display_source_sel;
    }
}

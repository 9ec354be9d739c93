/*
 * Drives the real main window end to end. Each test opens a Tool around Form1, usually with a
 * Board present, then clicks and selects controls and answers message boxes. It checks both the
 * window's labels and the Board's command log and panel bytes. Most tests open Board before Tool;
 * the port-list test opens it afterwards to see the list change while the window is already
 * running.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace E6_WF_Display_Tool.Tests
{
    // One test a job of ../shared/BOARD.md, through the real Form1 and the board stand-in.
    public class JobTests
    {
        [Fact]
        public void Start_opens_the_main_window_with_its_controls()
        {
            using (Tool tool = new Tool())
            {
                // A fresh window must already be visible, titled and showing its controls before
                // any connection is made.
                Assert.True(Tool.Ui(() => tool.Form.Visible));
                Assert.Equal("Telroto", Tool.Ui(() => tool.Form.Text));
                Assert.Equal("Device:", tool.Text("device_name"));
                Assert.True(tool.Shown("connect_bt"));
                Assert.True(tool.Shown("checkBox133"));
                // Only that the logo has an image is checked, not which one.
                Assert.NotNull(Tool.Ui(() => tool.Get<PictureBox>("LOGO").Image));
            }
        }

        [Fact]
        public void Port_list_picks_up_the_board_when_it_appears()
        {
            using (Tool tool = new Tool())
            {
                // Before any Board exists its port must be absent, so its later entry proves the
                // window rescans ports without being asked.
                Assert.DoesNotContain(Board.Port, Tool.Ui(() => tool.Get<ComboBox>("com_port").Items.Cast<string>().ToArray()));
                using (new Board())
                {
                    // No click happens between the Board appearing and this check; the list
                    // refreshes on its own.
                    tool.WaitFor(() => tool.Get<ComboBox>("com_port").Items.Contains(Board.Port), "port not listed");
                    // A newly found port also becomes the selected text of the combo box.
                    Assert.Equal(Board.Port, tool.Text("com_port"));
                }
            }
        }

        [Fact]
        public void Connect_shows_the_module_name_and_disconnect_clears_it()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Connect();
                // After connecting, the label gains the module name the Board reports.
                Assert.Equal("Device: WF00KWR", tool.Text("device_name"));
                Assert.True(tool.Shown("display_color_bt"));
                Assert.True(tool.Shown("os_par_bt"));
                // The same button disconnects, which resets the label to its bare prefix and hides
                // the board-only buttons again.
                tool.Click("connect_bt");
                tool.WaitForText("COM port is Disconnect!");
                Assert.Equal("Device:", tool.Text("device_name"));
                Assert.False(tool.Shown("display_color_bt"));
            }
            // a board that answers a byte at a time
            using (Board board = new Board("--name 'WF73KWR ' --slow"))
            using (Tool tool = new Tool())
            {
                // This board pads its name with a trailing space and replies one byte at a time,
                // yet the label must still show the whole name without the space.
                tool.Connect();
                Assert.Equal("Device: WF73KWR", tool.Text("device_name"));
            }
        }

        [Fact]
        public void Panel_and_storage_choices_exclude_each_other_and_set_the_slot_list()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Connect();
                Func<int> slots = () => Tool.Ui(() => tool.Get<ComboBox>("image_sel").Items.Count);
                // With checkBox133 and flash chosen there are 15 slots; choosing the other panel
                // or storage unchecks its partner and resizes the list: checkBox312 with flash
                // gives 5, with SD 255.
                tool.Check("checkBox133");
                tool.Check("checkBoxFlash");
                Assert.Equal(15, slots());
                tool.Check("checkBox312");
                Assert.False(Tool.Ui(() => tool.Get<CheckBox>("checkBox133").Checked));
                Assert.Equal(5, slots());
                tool.Check("checkBoxSD");
                Assert.False(Tool.Ui(() => tool.Get<CheckBox>("checkBoxFlash").Checked));
                Assert.Equal(255, slots());
                // Going back to flash from SD raises a modal reminder, so Checked is set through
                // BeginInvoke; a blocking call would wait on the very box the test has to answer.
                tool.Form.BeginInvoke(new Action(() => tool.Get<CheckBox>("checkBoxFlash").Checked = true));
                Assert.Contains("press the Reset button", tool.AnswerMessageBox());
                Assert.False(Tool.Ui(() => tool.Get<CheckBox>("checkBoxSD").Checked));
                // Once the reminder is answered, flash is on again and the list returns to 5 slots
                // for checkBox312.
                Assert.Equal(5, slots());
            }
        }

        [Fact]
        public void Load_takes_a_panel_sized_image_rotated_or_not_and_refuses_another_size()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Connect();
                tool.Check("checkBox133");
                tool.Check("checkBoxFlash");
                // 800 by 600 fits neither orientation of this panel, so the tool refuses it and
                // keeps the write button hidden.
                tool.Load(Images.Make(800, 600));
                Assert.Equal("Please check your setting or image resolution!", tool.AnswerMessageBox());
                Assert.False(tool.Shown("Write_Image_bt"));
                // 1200 by 1600 is accepted; the reported 960000 equals 1200 × 1600 / 2.
                tool.LoadAndWait(Images.Make(1200, 1600));
                Assert.Contains("G_byte_image cnt=960000", tool.Text("textBox1"));
                // With rotate90 checked, the swapped 1600 by 1200 image must convert to the same
                // byte count.
                tool.Check("checkBox_rotate90");
                tool.LoadAndWait(Images.Make(1600, 1200));
                Assert.Contains("G_byte_image cnt=960000", tool.Text("textBox1"));
            }
        }

        [Fact]
        public void Send_to_EPD_shows_the_converted_image_of_either_panel()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Prepare("checkBox133", null, 1200, 1600);
                tool.Click("Display_Image_bt");
                tool.WaitForBoard(board, "len=1536: panel 960000 bytes -> 00");
                // The 118 C0 entries, the last with len=1536, add up if each earlier one carries
                // 8192 bytes: 117 × 8192 + 1536 = 960000.
                Assert.Equal(118, board.Log.Split('\n').Count(l => l.StartsWith("C0 00 00 00")));
                // Panel holds what the Board received and must match the expected conversion byte
                // for byte.
                Assert.Equal(Images.Expected133(), board.Panel);

                tool.Check("checkBox312");
                tool.LoadAndWait(Images.Make(2560, 1440));
                tool.Click("Display_Image_bt");
                // The same split for 2304000 bytes gives 281 × 8192 + 2048, matching this len=2048
                // tail.
                tool.WaitForBoard(board, "len=2048: panel 2304000 bytes -> 00");
                Assert.Equal(Images.Expected315(), board.Panel);
            }
        }

        [Fact]
        public void Write_stores_the_image_in_both_blocks_of_a_flash_slot_or_in_an_SD_slot()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Prepare("checkBox312", "checkBoxFlash", 2560, 1440);
                // Index 4 is reported as slot 5: the combo index starts at zero, slot numbers at
                // one.
                tool.Select("image_sel", 4);
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 5 To Flash -> OK");
                // Both blocks of slot 5 are erased, on adjacent log lines, before either is
                // written.
                Assert.Contains("erase flash 5.0 -> 00\nC1 00 05 01 00 00 len=0: erase flash 5.1 -> 00", board.Log);
                // Each block takes half the image: 2 × 1152000 = 2304000, the size sent straight
                // to the panel.
                Assert.Contains("flash 5.0 1152000 bytes -> 00", board.Log);
                Assert.Contains("flash 5.1 1152000 bytes -> 00", board.Log);
                // Showing the stored slot must rebuild exactly the panel bytes that the direct
                // send produced.
                tool.ClickAndWaitForText("Display_Image_bt", "Display Image 5 From Flash -> OK");
                Assert.Equal(Images.Expected315(), board.Panel);

                tool.Check("checkBoxSD");
                tool.Select("image_sel", 2);
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 3 To SD -> OK");
                // SD keeps the whole 2304000 bytes in one slot instead of two blocks.
                Assert.Contains("SD image 3 2304000 bytes -> 00", board.Log);
            }
        }

        [Fact]
        public void Display_shows_a_stored_image_from_flash_or_SD_or_only_reads_it()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Prepare("checkBox133", "checkBoxFlash", 1200, 1600);
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 1 To Flash -> OK");
                tool.ClickAndWaitForText("Display_Image_bt", "Display Image 1 From Flash -> OK");
                Assert.Equal(Images.Expected133(), board.Panel);

                tool.Check("checkBoxSD");
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 1 To SD -> OK");
                // color_sel index 1 sends colour 00; clearing the panel first means the next
                // comparison can only pass if the SD image was drawn.
                tool.Select("color_sel", 1);
                tool.Click("display_color_bt");
                tool.WaitForBoard(board, "colour 00 -> 00");
                // With SD chosen, the same button reports the image as written to the EPD from SD.
                tool.ClickAndWaitForText("Display_Image_bt", "Write Image 1 To EPD From SD -> OK");
                Assert.Equal(Images.Expected133(), board.Panel);

                // Blank the panel again so an untouched panel proves the read-only path draws
                // nothing.
                tool.Click("display_color_bt");
                tool.WaitForBoard(board, "colour 00 -> 00");
                tool.Check("checkBox_readSDNoDisplay");
                tool.Click("Display_Image_bt");
                // With checkBox_readSDNoDisplay checked the slot is read in full but the panel
                // stays all zeros.
                tool.WaitForBoard(board, "read SD image 1 960000 bytes, not shown -> 00");
                Assert.All(board.Panel, b => Assert.Equal(0x00, b));
            }
        }

        [Fact]
        public void DEL_empties_a_flash_slot_and_an_SD_slot()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Prepare("checkBox133", "checkBoxFlash", 1200, 1600);
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 1 To Flash -> OK");
                tool.Click("Remove_Image_bt");
                // After DEL erases slot 1, showing that slot must fail with the flash error box.
                tool.WaitForBoard(board, "erase flash 1.0 -> 00");
                tool.Click("Display_Image_bt");
                Assert.Equal("Flash Operation Error!", tool.AnswerMessageBox());

                tool.Check("checkBoxSD");
                tool.ClickAndWaitForText("Write_Image_bt", "Write Image 1 To SD -> OK");
                // SD deletion is confirmed in the status text, and showing the emptied slot then
                // fails with the SD error box.
                tool.ClickAndWaitForText("Remove_Image_bt", "Delete Image 1 From SD Card -> OK");
                tool.Click("Display_Image_bt");
                Assert.Equal("SD Operation Error!", tool.AnswerMessageBox());
            }
        }

        [Fact]
        public void OtherDisplay_fills_the_panel_with_the_chosen_colour()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Connect();
                tool.Click("display_color_bt");
                // Index 0 of color_sel is no colour, so the button is refused until one is picked.
                Assert.Equal("Please check your setting", tool.AnswerMessageBox());
                // Index 4 sends colour 03, one less than the index as index 1 gave 00, and every
                // panel byte then becomes 0x33.
                tool.Select("color_sel", 4);
                tool.Click("display_color_bt");
                tool.WaitForBoard(board, "C5 00 00 03 00 00 len=0: colour 03 -> 00");
                Assert.All(board.Panel, b => Assert.Equal(0x33, b));
            }
        }

        [Fact]
        public void Set_Parameters_sends_interval_and_source_then_reminds_to_reset()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                tool.Connect();
                tool.Select("time_interval_hh_sel", 1);
                tool.Select("time_interval_mm_sel", 2);
                tool.Click("os_par_bt");
                // With seconds and source still unset, the button is refused and nothing is sent.
                Assert.Equal("Please check your setting", tool.AnswerMessageBox());
                // Here indexes equal values: hours 1, minutes 2 and seconds 30 become 01:02:30,
                // and source index 1 is SD.
                tool.Select("time_interval_ss_sel", 30);
                tool.Select("set_display_source_sel", 1);
                tool.Click("os_par_bt");
                Assert.Contains("The parameters have been updated", tool.AnswerMessageBox());
                Assert.Contains("parameters interval 01:02:30 source SD -> 00", board.Log);
            }
        }

        [Fact]
        public void Eleven_clicks_on_the_logo_set_the_background_picture()
        {
            using (Tool tool = new Tool())
            {
                PictureBox logo = tool.Get<PictureBox>("LOGO");
                // OnClick is protected and PictureBox has no PerformClick, so reflection raises
                // the click directly.
                MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // The clicks are sent only once the window is the active form.
                tool.WaitFor(() => Form.ActiveForm == tool.Form, "window not active", 10);
                // Ten clicks must leave the background empty; only the eleventh sets it.
                Tool.Ui(() => { for (int i = 0; i < 10; i++) click.Invoke(logo, new object[] { EventArgs.Empty }); });
                Assert.Null(Tool.Ui(() => tool.Form.BackgroundImage));
                Tool.Ui(() => click.Invoke(logo, new object[] { EventArgs.Empty }));
                Assert.NotNull(Tool.Ui(() => tool.Form.BackgroundImage));
            }
        }

        [Fact]
        public void A_board_error_reply_shows_its_message()
        {
            // With --no-sd the Board answers the SD write with E6, which the tool shows as its SD
            // mount error box.
            using (Board board = new Board("--no-sd"))
            using (Tool tool = new Tool())
            {
                tool.Prepare("checkBox133", "checkBoxSD", 1200, 1600);
                tool.Click("Write_Image_bt");
                Assert.Equal("SD Mount Error!", tool.AnswerMessageBox());
                Assert.Contains("no SD card -> E6", board.Log);
            }
        }

        [Fact]
        public void A_failed_connect_shows_the_error_and_a_later_connect_works()
        {
            using (Board board = new Board())
            using (Tool tool = new Tool())
            {
                // A port that does not exist makes the first connect fail; the window must still
                // connect to the real port right after.
                Tool.Ui(() => tool.Get<ComboBox>("com_port").Text = "/dev/ttyUSB9");
                tool.Click("connect_bt");
                Assert.NotEmpty(tool.AnswerMessageBox());
                tool.Connect();
                Assert.Equal("Device: WF00KWR", tool.Text("device_name"));
            }
        }
    }
}

/*
 * Drives the encoder form's periodic status display, USB polling, factory-default reset and
 * several input helpers. A background worker probes the USB bus twice a second and publishes the
 * answering model in USB_found. timer1_Tick runs on the UI thread: it reads that value, queries
 * the unit, and sets the status text and the Read/Send buttons. DoInit and the start-up read
 * depend on those buttons. DoInit forces one tick before it acts, sends a reset command over
 * whichever interface menu item is checked, then reads back. The key and text handlers filter and
 * decode the PI and call-letter fields, and keep character counters and the TA controls in step.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Timers;
using usb_api;

namespace WindowsApplication3
{
	public partial class USBdemo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs in one of two modes. While change_size is set, each tick only steps the form
		/// height, at 10 ms per tick, and returns. Otherwise it refreshes the clock and the
		/// connection status. force_draw makes the status code redraw even when the buttons already
		/// look ready; callers set it, and so do more than ten ticks without a redraw. Each redraw
		/// resets the time counter.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if(change_size)
			{
				timer1.Interval = 10;
				// Growing happens while the 730 menu is checked. A tick adds 5 px within 20 px of
				// the minimum, 10 px in the middle and 2 px within 20 px of the maximum. Example:
				// from the minimum, four ticks add 20 px, then steps of ten run until max-20. On
				// arrival the 730-only label shows and the interval returns to timer1_reset.
				if(Device730ToolStripMenuItem.Checked)
				{
					if(this.Height < form1height_min+20)
						this.Height += 5;
					else
						if(this.Height < form1height_max-20)
					      this.Height += 10;
					else
						if(this.Height < form1height_max)
					      this.Height += 2;
					else
					{
						this._730only_label.Visible = true;
						change_size = false;
						timer1.Interval = timer1_reset;
					}
				}
				else
				{
					// Shrinking mirrors the growth steps. On reaching the minimum the label is
					// hidden and the interval is set to 500 ms rather than timer1_reset.
					if(this.Height > form1height_max-20)
						this.Height -= 5;
					else
						if(this.Height > form1height_min+20)
					      this.Height -= 10;
					else
						if(this.Height > form1height_min)
					      this.Height -= 2;
					else
					{
						this._730only_label.Visible = false;
						change_size = false;
						timer1.Interval = 500;
					}
				}
				return;
			} else {
			busy = false;

			//date time
			Date_label.Text = DateTime.Now.ToShortDateString();
			// GetUtcOffset includes daylight saving, so an hour is taken off to show the standard
			// offset: at UTC-4 in summer the label reads UTC(-5). A positive offset gets an
			// explicit plus sign, a negative one already carries its minus, and zero prints as
			// UTC(0).
			double offset = TimeZone.CurrentTimeZone.GetUtcOffset( DateTime.Now ).TotalHours;
			if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
				offset--;
			string time_st = DateTime.Now.ToLongTimeString()+"   UTC(";
			if(offset > 0)
				time_st += "+";
			time_st += offset.ToString();
			time_st += ")";

			Time_label.Text = time_st;
			//end date time

			if( rS232ToolStripMenuItem720.Checked || rS232ToolStripMenuItem730.Checked )
			{
				// With a serial interface, a tools menu caption containing Ready turns both
				// buttons on at every tick, ahead of the port test below.
				if(toolsToolStripMenuItem.Text.Contains("Ready"))
				{
					Send_button.Enabled = true;
					Read_button.Enabled = true;
				}
			}

			// time counts regular ticks since the last redraw. Once it passes ten, the next status
			// block redraws even when nothing has changed.
			time++;
			if(time > 10)
				force_draw = true;
			toolStripProgressBar1.Value = 0;
			AF_SelectedIndexChanged(null, null);
			if(Device703ToolStripMenuItem.Checked || uSBToolStripMenuItem720.Checked || uSBToolStripMenuItem730.Checked)
			{
				//*********** USB CHECK/STATUS CODE
			
				if(USB_found > 0)
				{
					// The reply to this request lands in usb_int.stuff, and its first character
					// picks the branch. N leads to the connected check, B or R to the
					// firmware-update message, anything else to the selection step.
					usb_int.Add(49, 0,1);
					if(usb_int.stuff[0] == 'N')
					{
						// When both buttons are on and no redraw is forced, there is nothing to
						// update and the label keeps its text.
						if(Read_button.Enabled && Send_button.Enabled && !force_draw)
						{
						}
						else
						{
							time = 0;
							force_draw = false;
							// The buttons are enabled only when the answering model is the one the
							// menu selects.
							if(USB_want == USB_found)
							{
								toolStripStatusLabel1.Text = "USB Connected - "+USB_found.ToString();
								Read_button.Enabled = true;
								Send_button.Enabled = true;
								this.reinitializeToolStripMenuItem.ToolTipText = "";
							}
							else
							{
								toolStripStatusLabel1.Text = "USB: Found "+USB_found.ToString();
								toolStripStatusLabel1.Text += ", Expected "+USB_want.ToString();
								Read_button.Enabled = false;
								Send_button.Enabled = false;
								this.reinitializeToolStripMenuItem.ToolTipText = "";
								// When a different model answers, that model's USB menu is
								// selected through its click handler. The worker's next pass then
								// wants the found model, and a later redraw can show Connected. An
								// unlisted model leaves the menu as it is.
								switch(USB_found)
								{
									case 703:
										Device703ToolStripMenuItem_Click(null, null);
										break;
									case 720:
										uSBToolStripMenuItem720_Click(null, null);
										break;
									case 730:
										uSBToolStripMenuItem730_Click(null, null);
										break;
									default:
										break;
								}
							}
						}
					} 
					else if(usb_int.stuff[0] == 'B' || usb_int.stuff[0] == 'R')
					{
						// This runs once per change: the first pass turns the buttons off, and
						// after that the branch waits for force_draw.
						if(Read_button.Enabled || Send_button.Enabled || force_draw)
						{
							time = 0;
							force_draw = false;
							toolStripStatusLabel1.Text = "USB Found in Firmware Update Mode (Move Jumper to NORMAL)";
							Read_button.Enabled = false;
							Send_button.Enabled = false;
							if(this.HelpToolStripMenuItem1.Checked)
							{
							this.reinitializeToolStripMenuItem.ToolTipText = 
								"USB Found in Firmware Update Mode. Please move the Jumper to NORMAL and Reboot the Encoder to resume Normal Operation";
							}
							else
							  this.reinitializeToolStripMenuItem.ToolTipText = "";
						}
					}
					else
					{
						if(Read_button.Enabled || Send_button.Enabled || force_draw)
						{
							// device_select steps through 0, 1 and 2 and wraps. This branch does
							// not reset time, so once more than ten ticks have passed since the
							// last redraw, force_draw is set every tick and the selection advances
							// on each one.
							usb_int.device_select++;
							if(usb_int.device_select>=3)
								usb_int.device_select = 0;
							Read_button.Enabled = false;
							Send_button.Enabled = false;
							force_draw = false;
						}
					}
				}
				else
				{
					// No unit answered the last probe. The label shows Disconnected on every such
					// tick, and the help tooltip appears only while the Help item is checked.
					time = 0;
					force_draw = false;
					toolStripStatusLabel1.Text = "USB Disconnected";				
					Read_button.Enabled = false;
					Send_button.Enabled = false;
					if(this.HelpToolStripMenuItem1.Checked)
					{
						this.reinitializeToolStripMenuItem.ToolTipText = 
							"Check your Connection";
					}
					else
						this.reinitializeToolStripMenuItem.ToolTipText = "";
				}

				//***********END USB CHECK/STATUS CODE
			} // end if USB
			else
			{
				// Network status is rebuilt only when a button is off or a redraw is forced. The
				// buttons are switched on only when port is positive; otherwise they keep their
				// state. With neither TCP nor UDP checked, only the counter and flag are reset.
				if(ethernetToolStripMenuItem730.Checked)
				{
					if(Read_button.Enabled && Send_button.Enabled && !force_draw )
					{
					}
					else
					{
						time = 0;
						force_draw = false;
						if(port1TCPToolStripMenuItem.Checked)
						{
							toolStripStatusLabel1.Text = "TCP Ready using IP "+IP_readwrite.Text+" port "+RW_port.Text;
							
							if(port>0)
							{
								Read_button.Enabled = true;
								Send_button.Enabled = true;
							}
							
						}
						else if(port3UDPToolStripMenuItem.Checked)
						{
							toolStripStatusLabel1.Text = "UDP Ready using IP "+IP_readwrite.Text+" port "+RW_port.Text;
							
							
							if(port > 0)
							{
								Read_button.Enabled = true;
								Send_button.Enabled = true;
							}
						}
					}
				}
				if( rS232ToolStripMenuItem720.Checked || rS232ToolStripMenuItem730.Checked )
				{
					// The serial port is tested only on forced redraws, about every eleven ticks,
					// by opening and closing it. SerialPort.Open raises
					// UnauthorizedAccessException when access to the port is denied, which is
					// reported as In Use; any other failure replaces the text with an error.
					// Buttons come on only once serial_set is true, and Read stays off for a
					// one-way link.
					if(force_draw)
					{
						time = 0;
						force_draw = false;
						this.reinitializeToolStripMenuItem.ToolTipText = "";

						toolStripStatusLabel1.Text = serialPort1.PortName+", "+serialPort1.BaudRate.ToString();

						try
						{
							if(serialPort1.IsOpen)
							  serialPort1.Close();
							serialPort1.Open();
							serialPort1.Close();
							toolStripStatusLabel1.Text += " is Ready";

							if(serial_set)
							{
								Read_button.Enabled = !oneway_link;
								Send_button.Enabled = true;	
							}
						}
						catch(UnauthorizedAccessException)
						{
							Read_button.Enabled = false;
							Send_button.Enabled = false;
							toolStripStatusLabel1.Text += " is In Use";
						}
						catch(Exception)
						{
							Read_button.Enabled = false;
							Send_button.Enabled = false;
							toolStripStatusLabel1.Text = serialPort1.PortName+" Error";
						}
					} // if(this.force_draw)
				} // end if serial
			}
			// Every regular tick ends with the serial port closed, whatever happened above, and
			// close errors are ignored.
			try
			{
				if(serialPort1.IsOpen)
					serialPort1.Close();
			}
			catch(Exception)
			{
			}
			// The reinitialize menu item follows the Send button.
			this.reinitializeToolStripMenuItem.Enabled = Send_button.Enabled;

			// Booting counts down once per regular tick. At zero, and only if read-on-start is
			// checked, the user is offered a read. The read runs only when the status code has
			// turned Read on by then.
			if(Booting>0)
			{
				Booting--;
				if(this.Booting == 0 && readOnStartToolStripMenuItem.Checked)
					if(MessageBox.Show("Would you like READ from the Encoder using your previous settings?","", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					
					if(Read_button.Enabled)
						Read_Click(null,null);
					else MessageBox.Show("Can not read. Check Device settings.","", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			} // end else if change_size
		}

		/// <summary>
		/// Polls the USB bus until cancelled. USB_want is the model of the checked USB menu (0
		/// for none) and USB_found the model that answers, the wanted one first. Each probe that
		/// finds a unit also selects its VID/PID for the packets that follow, so the other models
		/// are probed only while the wanted one is missing.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			int[] models = { 703, 720, 730 };
			int found;
			uint count;

			while(!backgroundWorker1.CancellationPending)
			{
				if(Device703ToolStripMenuItem.Checked)
					USB_want = 703;
				else if(uSBToolStripMenuItem720.Checked)
					USB_want = 720;
				else if(uSBToolStripMenuItem730.Checked)
					USB_want = 730;
				else
					USB_want = 0;

				found = 0;
				// With no USB menu checked nothing is probed first, found stays 0 and the loop
				// below probes every model. A count of 12345 is handled like 0.
				count = (USB_want > 0) ? usb_int.IsUSBConnected(USB_want) : 0;
				if(count > 0 && count != 12345)
					found = USB_want;
				else
				{
					// A later answering model replaces an earlier one, so if 720 and 730 both
					// answer, 730 wins.
					foreach(int model in models)
					{
						count = usb_int.IsUSBConnected(model);
						if(count > 0 && count != 12345)
							found = model;
					}
				}
				// USB_found is written here on the worker thread and read by timer1_Tick on the UI
				// thread.
				USB_found = found;
				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// After the worker stops, USB_found is cleared, so a tick with a USB interface selected
		/// reports Disconnected.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			USB_found = 0;
		}

		private void OnClose(object sender, EventArgs e)
		{
			this.Close();
		}

		private void DoInit(object sender, EventArgs e)
		{
			byte[] command_bytes;
			// A forced tick refreshes the buttons, so the check below sees the current link. If a
			// resize animation is running, the tick only steps it and the buttons keep their
			// earlier state.
			force_draw = true;
			timer1_Tick(null, null);
			if(!(Read_button.Enabled && Send_button.Enabled))
			{
				MessageBox.Show("Encoder Not Ready, You must be able to READ/WRITE to do this\nPlease check your Interface Settings.");
				return;
			}
			// Both confirmations default to No (Button2), so pressing Enter cancels.
			if(MessageBox.Show("This will restore the Encoder back\nto Factory Defaults. Continue?", "Are you Sure?",MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
				!= DialogResult.Yes)
				return;
			bool network_anything = false;
			if(port1TCPToolStripMenuItem.Checked || port3UDPToolStripMenuItem.Checked)
				network_anything = true;
			if(network_anything)
			if(MessageBox.Show("The Factory Default for DHCP is Enabled. This means you may lose your connection if the IP changes.", "Are you Sure?",MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
				!= DialogResult.Yes)
				return;


			// Buttons stay off for the duration. Refresh repaints now because the UI thread then
			// blocks in Sleep calls and cannot paint.
			Read_button.Enabled = false;
			Send_button.Enabled = false;
			this.Refresh();


			// For 703 and 720 the command goes as one usb_int packet, with stuff[0] set first, and
			// the 720 also waits a second. The 730 takes the same INIT text the serial and network
			// paths send.
			if(Device703ToolStripMenuItem.Checked)
			{
				usb_int.stuff[0] = 1;
				usb_int.Add(1,47,1);
				this.Refresh();
			}
			else if(uSBToolStripMenuItem720.Checked)
			{
				usb_int.stuff[0] = 1;
				this.Refresh();
				usb_int.Add(1,47,1);
				this.Refresh();
				Thread.Sleep(1000);
			}
			else if(uSBToolStripMenuItem730.Checked)
			{
				usb_int.send_str(" \r");  //make sure nothing left in buffer
				System.Threading.Thread.Sleep(200);
				usb_int.send_str("INIT\r");
			}
			else if( rS232ToolStripMenuItem720.Checked || rS232ToolStripMenuItem730.Checked )
			{
				//using serial port

				try
				{
					
					// Two blank lines, 100 ms apart, come before INIT, then the port waits 500 ms
					// before it is closed.
					if(serialPort1.IsOpen)
						serialPort1.Close();
					serialPort1.Open();
					serialPort1.Write(" \r");
					Thread.Sleep(100);
					serialPort1.Write(" \r");
					Thread.Sleep(100);
					serialPort1.Write("INIT\r");
					Thread.Sleep(500);

					serialPort1.Close();
					this.Refresh();
				}
				catch(Exception)
				{
					// On failure the buttons are restored and no read-back is attempted.
					MessageBox.Show("RS-232 Communication Error");
					Read_button.Enabled = true;
					Send_button.Enabled = true;
					return;
				}
			}
				else
				if(port1TCPToolStripMenuItem.Checked)
				{
					NetworkStream stream;
					int rcv_tot;
					string rcv_str;
					Byte[] rcv_bytes = new Byte[2500];



					// A fresh TcpClient is used only for this reset. A failed connect closes it,
					// restores the buttons and returns.
					TcpClient client = new TcpClient();

					try
					{
						if(!client.Client.Connected)
							client.Connect(this.IP_readwrite.Text,port);
					}
					catch
					{
						client.Close();
						MessageBox.Show("Unable to connect to TCP server at "+IP_readwrite.Text+":"+port);
						Read_button.Enabled = true;
						Send_button.Enabled = true;
						return;
					}

					stream = client.GetStream();
					try
					{
						// After 250 ms, whatever the encoder sent on connect is read, up to 2500
						// bytes in one Read. If nothing is pending, rcv_tot stays 0 and the string
						// is empty.
						Thread.Sleep(250);
						rcv_tot = 0;
						if(stream.DataAvailable)
							rcv_tot = stream.Read(rcv_bytes,0,rcv_bytes.Length);
						rcv_str = System.Text.Encoding.ASCII.GetString(rcv_bytes,0,rcv_tot);

						// A PASSWORD: prompt starts login, and the cached NETPASS_trythis is tried
						// first. A reply containing Wrong clears the cache and reconnects, so the
						// dialog below tries on a new connection.
						if(rcv_str.Contains("PASSWORD:"))
						{
							toolStripStatusLabel1.Text = "Password Required";
							this.Refresh();
							Thread.Sleep(200);
							if(NETPASS_trythis.Length > 0)
							{
								// The byte count is the password length plus one for the carriage
								// return. ASCII encodes one byte per char, so the two match.
								stream.Write(System.Text.Encoding.ASCII.GetBytes(NETPASS_trythis+"\r"),0,NETPASS_trythis.Length+1);
								Thread.Sleep(350);
								if(stream.DataAvailable)
									rcv_tot = stream.Read(rcv_bytes,0,rcv_bytes.Length);
								rcv_str = System.Text.Encoding.ASCII.GetString(rcv_bytes,0,rcv_tot);
								Debug_textbox.Text += rcv_str;
								if(rcv_str.Contains("Wrong"))
								{
									NETPASS_trythis = "";
									stream.Close();
									client.Close();
									client = new TcpClient();
									client.Connect(this.IP_readwrite.Text,port);
									stream = client.GetStream();
									Thread.Sleep(200);
								}
							}
							// Reached when there was no cached password or it was just rejected.
							// Cancel throws Password Cancelled. A second Wrong reply clears the
							// cache, shows a message and throws Wrong Password. Both end in the
							// catch below, while an accepted password stays cached in the field
							// for later logins.
							if(NETPASS_trythis.Length < 1)
							{
								Password pass_dialog = new Password();
								pass_dialog.password_field.Text = NETPASS_trythis;

								{
									if(pass_dialog.ShowDialog() == DialogResult.OK)
									{
										NETPASS_trythis = pass_dialog.password_field.Text;
										stream.Write(System.Text.Encoding.ASCII.GetBytes(NETPASS_trythis+"\r"),0,NETPASS_trythis.Length+1);
										Thread.Sleep(350);
									}
									else throw new SystemException("Password Cancelled");

									if(stream.DataAvailable)
										rcv_tot = stream.Read(rcv_bytes,0,rcv_bytes.Length);
									rcv_str = System.Text.Encoding.ASCII.GetString(rcv_bytes,0,rcv_tot);
									Debug_textbox.Text += rcv_str;
									if(rcv_str.Contains("Wrong"))
									{
										NETPASS_trythis = "";
										MessageBox.Show("Wrong Password");
										throw new SystemException("Wrong Password");
									}
								}
							}
					 	}
						else
							if(!client.Connected)
							{
								toolStripStatusLabel1.Text = "Not Connected";
								throw new SystemException("Not Connected");
							}
						Thread.Sleep(100);

						// INIT is sent between carriage returns.
						command_bytes = System.Text.Encoding.ASCII.GetBytes("\rINIT\r");
						stream.Write(command_bytes,0,command_bytes.Length);
						toolStripStatusLabel1.Text = "Factory Defaults were sent";
					}
					catch(SystemException x)
					{
						// The connection is closed and the reset ends here, with nothing read back. A
						// wrong password has had its message already, and a cancelled dialog needs none.
						if(x.Message != "Wrong Password" && x.Message != "Password Cancelled")
							MessageBox.Show("Error during TCP Factory Defaults");
						stream.Close();
						client.Close();
						Read_button.Enabled = true;
						Send_button.Enabled = true;
						return;
					}
					
					// On success the connection is closed between short pauses, close errors are
					// ignored, and the read-back follows at the end of the method.
					Thread.Sleep(100);

					
					try
					{
					stream.Close();
					client.Close();
					}
					catch{}
					Thread.Sleep(100);
				}
				else if(port3UDPToolStripMenuItem.Checked)
				{ //udp here
					// UDP sends a blank line, waits 250 ms, then sends INIT. Nothing is read back,
					// so only send errors reach the catch.
					UdpClient udpClient = new UdpClient();

					try
					{
						command_bytes = System.Text.Encoding.ASCII.GetBytes(" \r"); //dummy to clear buffer
						udpClient.Send(command_bytes,command_bytes.Length,IP_readwrite.Text,port);
						Thread.Sleep(250);
						command_bytes = System.Text.Encoding.ASCII.GetBytes("INIT\r");
						udpClient.Send(command_bytes,command_bytes.Length,IP_readwrite.Text,port);
					}
					catch(SystemException)
					{
						udpClient.Close();
						MessageBox.Show("Error while sending UDP");
						Read_button.Enabled = true;
						Send_button.Enabled = true;
						return;
					}

					udpClient.Close();
				}
				else
				{
					MessageBox.Show("Encoder Not Ready.\nUnknown Device Selected.");
					return;
				}

			this.Refresh();

			// There is a 2 s pause before Read_Click, and the buttons are re-enabled afterwards
			// whatever the read did.
			Thread.Sleep(2000);
			this.Read_Click(null, null);
			Read_button.Enabled = true;
			Send_button.Enabled = true;
			this.Refresh();
		}
		/// <summary>
		/// Shows the character count against 128; an empty field gives 0/128 in either branch.
		/// onairRESET runs on every edit.
		/// </summary>
		private void DPS_TextChanged(object sender, EventArgs e)
		{
			if(DPS.Text.Length>0)
				dps_size_label.Text = DPS.Text.Length.ToString()+"/128";
			else
				dps_size_label.Text = "0/128";
			onairRESET();
		}

		/// <summary>
		/// Same pattern as the DPS counter, with a limit of 64.
		/// </summary>
		private void Radiotext_TextChanged(object sender, EventArgs e)
		{
			if(Radiotext.Text.Length > 0)
				radiotext_size_label.Text = Radiotext.Text.Length.ToString()+"/64";
			else
				radiotext_size_label.Text = "0/64";
			onairRESET();
		}

		/// <summary>
		/// TA and its time controls are usable only while TP is checked. Unchecking TP also clears
		/// TA, so it cannot stay set while disabled.
		/// </summary>
		private void TP_CheckedChanged(object sender, EventArgs e)
		{
			if(TP.Checked)
			{
				TA.Enabled = true;
				TATIME_label.Enabled = true;
				TATIME_s_label.Enabled = true;
				TATIME.Enabled = true;
			}
			else
			{
				TA.Checked = false;
				TA.Enabled = false;
				TATIME_label.Enabled = false;
				TATIME_s_label.Enabled = false;
				TATIME.Enabled = false;
			}
		}


		/// <summary>
		/// Accepts hex digits in either case and backspace (char 8); any other key is swallowed by
		/// setting Handled. Pasted text does not pass through KeyPress, so PI_KeyUp still guards
		/// its own parse.
		/// </summary>
		private void PI_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if((e.KeyChar >='a' && e.KeyChar <='f') ||
				(e.KeyChar >='A' && e.KeyChar <='F') ||
				( char.IsDigit(e.KeyChar))   ||
				e.KeyChar == (char)8)
				e.Handled = false;
			else
				e.Handled = true;
		}

		/// <summary>
		/// Letters and backspace pass; digits, spaces and symbols are swallowed. When the field
		/// holds exactly an upper-case C, the next letter is upper-cased and must be F, H, I, J or
		/// K. These are the letters the four-character decode in PI_KeyUp puts after C.
		/// </summary>
		private void Call_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)8)
				e.Handled = false;
			else
			{
				if(char.IsLetter(e.KeyChar))
				{
					if(Call.Text.Length == 1 &&
						Convert.ToChar(Call.Text.Substring(0,1)) == 'C')
					{

						// A KeyChar above Z is shifted down by 32, so 'h' (104) becomes 'H' (72).
						if(e.KeyChar > 'Z')
							e.KeyChar = (char)(e.KeyChar-32);

						if(e.KeyChar == 'F' ||
							e.KeyChar == 'H' ||
							e.KeyChar == 'I' ||
							e.KeyChar == 'J' ||
							e.KeyChar == 'K')
							e.Handled = false;
						else
							e.Handled = true;

					}
					else
						e.Handled = false;
				}
				else
					e.Handled = true;
			}
		}

		/// <summary>
		/// Derives call letters from the hexadecimal PI text after each key. Text that fails to
		/// parse leaves Call unchanged, including empty text or a value above FFFF, and so does a
		/// disabled Call box. Codes outside every range below, such as 0x9EFF to 0xBFFF or those
		/// under 0x1000, show ????.
		/// </summary>
		private void PI_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UInt16 callsign_pi;

			try
			{
				callsign_pi = Convert.ToUInt16(PI.Text,16);
			}
			catch(Exception)
			{
				return;
			}
			if(!Call.Enabled)
				return;
			// From 0x9950 to 0x9EFE a fixed table gives three-letter calls, and unlisted codes in
			// this range show ???_.
			if(callsign_pi >= 0x9950 && callsign_pi < 0x9eff)
			{ //2000 codes mode
				switch(callsign_pi)
				{
					case 0x99a5:
						Call.Text = "KBW";
						break;
					case 0x99a6:
						Call.Text = "KCY";
						break;
					case 0x9990:
						Call.Text = "KDB";
						break;
					case 0x99a7:
						Call.Text = "KDF";
						break;
					case 0x9950:
						Call.Text = "KEX";
						break;
					case 0x9951:
						Call.Text = "KFH";
						break;
					case 0x9952:
						Call.Text = "KFI";
						break;
					case 0x9953:
						Call.Text = "KGA";
						break;
					case 0x9991:
						Call.Text = "KGB";
						break;
					case 0x9954:
						Call.Text = "KGO";
						break;
					case 0x9955:
						Call.Text = "KGU";
						break;
					case 0x9956:
						Call.Text = "KGW";
						break;
					case 0x9957:
						Call.Text = "KGY";
						break;
					case 0x99aa:
						Call.Text = "KHQ";
						break;
					case 0x9958:
						Call.Text = "KID";
						break;
					case 0x9959:
						Call.Text = "KIT";
						break;
					case 0x995a:
						Call.Text = "KJR";
						break;
					case 0x995b:
						Call.Text = "KLO";
						break;
					case 0x995c:
						Call.Text = "KLZ";
						break;
					case 0x995d:
						Call.Text = "KMA";
						break;
					case 0x995e:
						Call.Text = "KMJ";
						break;
					case 0x995f:
						Call.Text = "KNX";
						break;
					case 0x9960:
						Call.Text = "KOA";
						break;
					case 0x99ab:
						Call.Text = "KOB";
						break;
					case 0x9992:
						Call.Text = "KOY";
						break;
					case 0x9993:
						Call.Text = "KPQ";
						break;
					case 0x9964:
						Call.Text = "KQV";
						break;
					case 0x9994:
						Call.Text = "KSD";
						break;
					case 0x9965:
						Call.Text = "KSL";
						break;
					case 0x9966:
						Call.Text = "KUJ";
						break;
					case 0x9995:
						Call.Text = "KUT";
						break;
					case 0x9967:
						Call.Text = "KVI";
						break;
					case 0x9968:
						Call.Text = "KWG";
						break;
					case 0x9996:
						Call.Text = "KXL";
						break;
					case 0x9997:
						Call.Text = "KXO";
						break;
					case 0x996b:
						Call.Text = "KYW";
						break;
					case 0x9999:
						Call.Text = "WBT";
						break;
					case 0x996d:
						Call.Text = "WBZ";
						break;
					case 0x996e:
						Call.Text = "WDZ";
						break;
					case 0x996f:
						Call.Text = "WEW";
						break;
					case 0x999a:
						Call.Text = "WGH";
						break;
					case 0x9971:
						Call.Text = "WGL";
						break;
					case 0x9972:
						Call.Text = "WGN";
						break;
					case 0x9973:
						Call.Text = "WGR";
						break;
					case 0x999b:
						Call.Text = "WGY";
						break;
					case 0x9975:
						Call.Text = "WHA";
						break;
					case 0x9976:
						Call.Text = "WHB";
						break;
					case 0x9977:
						Call.Text = "WHK";
						break;
					case 0x9978:
						Call.Text = "WHO";
						break;
					case 0x999c:
						Call.Text = "WHP";
						break;
					case 0x999d:
						Call.Text = "WIL";
						break;
					case 0x997a:
						Call.Text = "WIP";
						break;
					case 0x99b3:
						Call.Text = "WIS";
						break;
					case 0x997b:
						Call.Text = "WJR";
						break;
					case 0x99b4:
						Call.Text = "WJW";
						break;
					case 0x99b5:
						Call.Text = "WJZ";
						break;
					case 0x997c:
						Call.Text = "WKY";
						break;
					case 0x997d:
						Call.Text = "WLS";
						break;
					case 0x997e:
						Call.Text = "WLW";
						break;
					case 0x999e:
						Call.Text = "WMC";
						break;
					case 0x999f:
						Call.Text = "WMT";
						break;
					case 0x9981:
						Call.Text = "WOC";
						break;
					case 0x99a0:
						Call.Text = "WOI";
						break;
					case 0x9983:
						Call.Text = "WOL";
						break;
					case 0x9984:
						Call.Text = "WOR";
						break;
					case 0x99a1:
						Call.Text = "WOW";
						break;
					case 0x99b9:
						Call.Text = "WRC";
						break;
					case 0x99a2:
						Call.Text = "WRR";
						break;
					case 0x99a3:
						Call.Text = "WSB";
						break;
					case 0x99a4:
						Call.Text = "WSM";
						break;
					case 0x9988:
						Call.Text = "WWJ";
						break;
					case 0x9989:
						Call.Text = "WWL";
						break;

					default: 
						Call.Text = "???_"; 
						break;
				}
			} else
			if(callsign_pi >= 0x1000 && callsign_pi <= 0x994f)
			{ //1000 codes mode
				// K covers codes up to 0x54A7 and W the codes above. The remaining offset is
				// written as three base-26 letters. Example: 0x1234 minus 0x1000 is 564; 564/676 =
				// 0 gives A, 564/26 = 21 gives V, and 564%26 = 18 gives S, so KAVS. 0x54A7 gives
				// KZZZ and 0x54A8 gives WAAA.
				if(callsign_pi<=0x54a7)
				{	Call.Text = "K"; callsign_pi -= 0x1000; }
				else
				{	Call.Text = "W"; callsign_pi -= 0x54a8;	}
				
				Call.Text += Convert.ToChar(callsign_pi/(26*26)+65);
				callsign_pi = (UInt16)(callsign_pi % (26*26));
				Call.Text += Convert.ToChar(callsign_pi/26+65);
				Call.Text += Convert.ToChar(callsign_pi %26+65);
			} else
			if(callsign_pi == 0xcec4)
				Call.Text = "VOAR";
			else
			if(callsign_pi == 0xcec5)
				Call.Text = "VOCM";
			else
			if(callsign_pi >= 0xC000 && callsign_pi <= 0xcfff)
			{ //4 char mode (CF..........)
				// 0xCEC4 and 0xCEC5 were matched above. For the rest of C000 to CFFF, every
				// combination is searched. field1 gives F, or H to K; field2 gives a letter;
				// field3 gives a space or a letter. The code must equal value = field1*702 +
				// field2*27 + field3 + 257, plus one for each full 255 past 257. Example: 0xC101
				// leaves 257, all zeros, so CF, A and a space; 0xC11C leaves 284 = 257+27, so CFB
				// and a space. With no match, such as an offset under 257, Call shows C???.
				callsign_pi -= 0xC000;
				for(int field1 = 0; field1 < 5; field1++)
					for(int field2 = 0; field2 < 26; field2++)
						for(int field3 = 0; field3 < 27; field3++)
						{
							int tmp_val = field1*26*27 + field2*27 + field3 + 257;
							int tmp_adj = (tmp_val-257)/255;
							if(tmp_val+tmp_adj == callsign_pi)
							{
								Call.Text = "C";
								if(field1 == 0)
								{
									Call.Text += "F";
								} else
									Call.Text += Convert.ToChar(field1 + 71);
								Call.Text += Convert.ToChar(field2 + 65);
								if(field3 == 0)
								{
									Call.Text += " ";
								} else 
									Call.Text += Convert.ToChar(field3 + 64);
								return;
							}
						}
				Call.Text = "C???";
				return;
			} else
			Call.Text = "????";
		}
	}
}

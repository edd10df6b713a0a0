using System;
using System.Reflection;
using System.Threading;

namespace usb_api
{
    //The "MPUSBAPI.dll" file is extracted from the embedded resources into the working directory.

    public class usb_interface
    {
        /// <summary>
        /// Set to 1 when the driver DLL could not be extracted.
        /// </summary>
        public static int dll_extract_failed;

        //Invoke explicit PInvoke calls for each function we want to import from the DLL
        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBGetDLLVersion")]
        public static extern uint _MPUSBGetDLLVersion();

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBGetDeviceCount")]
        public static extern uint _MPUSBGetDeviceCount(string pVID_PID);

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBOpen")]
        public static extern unsafe void* _MPUSBOpen(uint instance, string pVID_PID, string pEP, uint dwDir, uint dwReserved);

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBClose")]
        public static extern unsafe bool _MPUSBClose(void* handle);

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBRead")]
        public static extern unsafe uint _MPUSBRead(void* handle, void* pData, uint dwLen, uint* pLength, uint dwMilliseconds);

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBWrite")]
        public static extern unsafe uint _MPUSBWrite(void* handle, void* pData, uint dwLen, uint* pLength, uint dwMilliseconds);

        [System.Runtime.InteropServices.DllImport("MPUSBAPI.dll", EntryPoint = "_MPUSBReadInt")]
        public static extern unsafe uint _MPUSBReadInt(void* handle, void* pData, uint dwLen, uint* pLength, uint dwMilliseconds);

        /// <summary>
        /// This runs before the first P/Invoke call, and the DLL is only loaded at that first call,
        /// so it is already on disk by then.
        /// </summary>
        static usb_interface()
        {
            //Automatically extract dll needed by the usb library to the current directory.
            ResourceExtractor.ExtractResourceToFile("WindowsApplication3.mpusbapi.dll", "mpusbapi.dll");
        }

        /// <summary>
        /// Instance index passed to _MPUSBOpen when more than one unit is attached.
        /// </summary>
        public uint device_select;

        private unsafe void OpenPipes()
        {
            //Open the write ("out") pipe first. Then open the read ("in") pipe.
            myOutPipe = _MPUSBOpen(device_select,      //Pass in the connected device instance id
                                    Connected_VID,                                 //but only if it has this VID/PID
                                    out_pipe,                                      //out pipe name (the write pipe)
                                    MP_WRITE,                                      //endpoint direction
                                    MP_RESERVED); //reserved, always pass in MP_RESERVED

            myInPipe = _MPUSBOpen(device_select,      //Pass in the connected device instance id.
                                   Connected_VID,                                 //but only if it has this VID/PID
                                   in_pipe,                                       //in pipe name (the read pipe)
                                   MP_READ,                                       //endpoint direction
                                   MP_RESERVED); //reserved, always pass in MP_RESERVED
        }



        private unsafe void ClosePipes()
        {
            try
            {
                //Close the read and write pipes before finishing.
                _MPUSBClose(myOutPipe);
                _MPUSBClose(myInPipe);
            }
            catch
            {

            }
        }





        public char[] trim = { '\0', '\n', '\r' };
        /// <summary>
        /// Shared buffer between callers and Add: it holds the data for a send and receives the
        /// bytes of a read.
        /// </summary>
        public byte[] stuff = new byte[180];
        public string vid_pid_720 = "vid_04d8&pid_fde9";
        public string vid_pid_730 = "vid_04d8&pid_fe43";
        public string vid_pid_703 = "vid_04d8&pid_fe44";
        /// <summary>
        /// Both pipes use endpoint 1; only the direction flag given to _MPUSBOpen tells them apart.
        /// </summary>
        private string out_pipe = "\\MCHP_EP1";
        private string in_pipe = "\\MCHP_EP1";
        
        private unsafe void* myOutPipe;
        private unsafe void* myInPipe;
        

        /// <summary>
        /// Returns 1 when both the write and the read succeed, 2 when the write succeeds but the
        /// read fails, and 0 when the write fails or anything throws. The pipes are opened and
        /// closed on every call. On entry ReceiveLength holds the buffer capacity; on return it
        /// holds the byte count the driver read.
        /// </summary>
        private unsafe byte SendReceivePacket(byte* SendData, uint SendLength, byte* ReceiveData, uint* ReceiveLength)
        {
            const uint SEND_TIMEOUT = 200; //200 millisecond send timeout
            const uint RECEIVE_TIMEOUT = 200; //200 millisecond receive timeout

            uint ActualTransferred;

            uint RecLength = *ReceiveLength;
            byte SendReceivePacket = 0;

            try
            {
                //Call the OpenPipes() function, which issues the _MPUSBOpen() API functions
                OpenPipes();

                if (_MPUSBWrite(myOutPipe, SendData, SendLength, &ActualTransferred, SEND_TIMEOUT) == 1)
                {
                    //Write was successful.
                    if (_MPUSBRead(myInPipe, ReceiveData, RecLength, ReceiveLength, RECEIVE_TIMEOUT) == 1)
                    {
                        //set return value to indicate success.
                        SendReceivePacket = 1;
                    }
                    else
                    {
                        //set return value to indicate failed read attempt
                        SendReceivePacket = 2;
                    }
                }
                ClosePipes();
            }
            catch { }
            return SendReceivePacket;
        }



        public uint GetDLLVersion()
        {
            //Call the GetDLLVersion Function to verify the version info of the DLL
            //The DLL will return something like 0x0103 (version 1.03).
            return _MPUSBGetDLLVersion();
        }

        public uint GetDeviceCount(string Vid_Pid)
        {
            //Returns the number of USB devices attached with the given VID/PID
            try
            {
                return _MPUSBGetDeviceCount(Vid_Pid);
            }
            catch (SystemException)
            {
                // 12345 is a sentinel meaning the driver call threw, for example when the DLL
                // could not be loaded. It is not a real device count, so callers must test for it
                // before treating the result as a count.
                return 12345;
            }
        }

        public uint IsUSBConnected(int device)
        {
            try
            {
                switch (device)
                {
                    case 703:
                        device = (int)GetDeviceCount(vid_pid_703);
                        // Connected_VID changes only when a unit of the requested model is found.
                        // Otherwise the earlier value stays in place.
                        if (device > 0 && device != 12345)
                        {
                            Connected_VID = vid_pid_703;
                        }
                        break;
                    case 720:
                        device = (int)GetDeviceCount(vid_pid_720);
                        if (device > 0 && device != 12345)
                        {
                            Connected_VID = vid_pid_720;
                        }
                        break;
                    case 730:
                        device = (int)GetDeviceCount(vid_pid_730);
                        if (device > 0 && device != 12345)
                        {
                            Connected_VID = vid_pid_730;
                        }
                        break;
                    default:
                        // An unknown model number reports zero units.
                        device = 0;
                        break;
                }
                return (uint)device;

            }
            catch
            {
                return 12345;
            }
        }

        public unsafe void Add(byte cmd, byte addr, byte len)
        {
            //Local function variables
            byte j = 0;


            try
            {
                if (cmd == MPUSB_SEND)
                {
                    // Packet layout is command, address, count, then len data bytes taken from
                    // stuff.
                    byte* SendData = stackalloc byte[len + 5];
                    byte* ReceiveData = stackalloc byte[5];
                    uint ReceiveLength = 1;
                    SendData[MPUSB_COMMAND] = cmd;
                    SendData[MPUSB_ADDRESS] = addr;
                    SendData[MPUSB_COUNT] = len;

                    //Load the data to send with the command
                    for (j = 0; j < len; j++)
                    {
                        SendData[MPUSB_DATA + j] = stuff[j];
                    }

                    //Attempt to send the packet.
                    SendReceivePacket(SendData, (byte)(len + 5), ReceiveData, &ReceiveLength);


                    //Clear the local data buffer after sending (be ready to receive data)
                    for (j = 0; j < stuff.Length; j++)
                    {
                        // stuff is cleared so that leftover send data cannot be mistaken for a
                        // later reply.
                        stuff[j] = 0;
                    }
                }
                else if (cmd == MPUSB_RECEIVE)
                {
                    byte* SendData = stackalloc byte[5];
                    byte* ReceiveData = stackalloc byte[len + 5];
                    // Up to len reply bytes are copied back into stuff.
                    uint ReceiveLength = len;
                    SendData[MPUSB_COMMAND] = cmd;
                    SendData[MPUSB_ADDRESS] = addr;
                    SendData[MPUSB_COUNT] = len;

                    SendReceivePacket(SendData, 5, ReceiveData, &ReceiveLength);
                    for (j = 0; j < len; j++)
                    {
                        stuff[j] = ReceiveData[j];
                    }
                }
                else if (cmd == 2)
                {
                    ;//no need to handle
                }
                else
                {
                    // Any other command is sent as a single command byte, and the first len bytes
                    // of the reply buffer are copied into stuff.
                    byte* SendData = stackalloc byte[1];
                    byte* ReceiveData = stackalloc byte[len + 1];
                    uint ReceiveLength = 1;
                    SendData[MPUSB_COMMAND] = cmd;
                    SendReceivePacket(SendData, 1, ReceiveData, &ReceiveLength);
                    for (j = 0; j < len; j++)
                    {
                        stuff[j] = ReceiveData[j];
                    }
                }
            }
            catch { }
        }


        public unsafe void send_str(string send_this)
        {
            byte j;
            byte* SendData = stackalloc byte[INPUT_PACKET_SIZE];
            byte* ReceiveData = stackalloc byte[INPUT_PACKET_SIZE];
            uint receive_length = 1;
            byte fragment_size = 60;
            // The first packet carries one byte more than the text: the command byte plus a
            // trailing byte, which is still zero from stackalloc. Once a fragment has been sent,
            // extra_bytes drops to 1 and the closing packet has no extra byte.
            byte extra_bytes = 2;
            try
            {
                while (send_this.Length > 0)
                {
                    SendData[MPUSB_COMMAND] = MPUSB_SEND;
                    // Text is split into 60-character fragments, each sent behind command byte 1.
                    // For example, 130 characters go out as packets of 61, 61 and 11 bytes, while
                    // 50 characters go out as one 52-byte packet. Each char is cast to byte, so
                    // only its low 8 bits are sent.
                    if (send_this.Length < fragment_size)
                    {
                        for (j = 0; j < send_this.Length; j++)
                        {
                            SendData[j + 1] = (byte)send_this[j];
                        }

                        j = SendReceivePacket(SendData, (byte)(send_this.Length + extra_bytes), ReceiveData, &receive_length);
                        send_this = "";
                    }
                    else
                    {
                        extra_bytes = 1;
                        //send the fragment
                        for (j = 0; j < fragment_size; j++)
                        {
                            SendData[j + 1] = (byte)send_this[j];
                        }
                        j = SendReceivePacket(SendData, (byte)(fragment_size + 1), ReceiveData, &receive_length);

                        //update our local copy of the unsent data
                        send_this = send_this.Substring(fragment_size, send_this.Length - fragment_size);
                    }
                }
            }
            catch { }
        }


        public unsafe string get_str(string send_this, string until_this)
        {
            byte j;
            byte* SendData = stackalloc byte[INPUT_PACKET_SIZE];
            byte* ReceiveData = stackalloc byte[INPUT_PACKET_SIZE];
            uint receive_length = 1;
            string str = "";
            string lvl = "";
            string isp_lvl = "";
            byte empty_reads = 0;
            try
            {
                receive_length = 1;

                SendData[MPUSB_COMMAND] = MPUSB_SEND;

                if (send_this != null)
                {
                    // A command fits in one packet when the command byte, the text and a trailing
                    // byte total at most 64 bytes.
                    if (send_this.Length + 2 <= INPUT_PACKET_SIZE)
                    {
                        for (j = 0; j < send_this.Length; j++)
                        {
                            SendData[j + 1] = (byte)send_this[j];
                        }

                        j = SendReceivePacket(SendData, (byte)(send_this.Length + 2), ReceiveData, &receive_length);
                    }
                    else
                    {
                        //longer commands do not fit in one packet, send them in fragments
                        send_str(send_this);
                    }
                }
                // Only a "LEVEL" reply must also contain "Vpp" or "VPP". Otherwise lvl and isp_lvl
                // stay empty, Contains("") is always true, and only until_this ends the loop.
                if (until_this.Contains("LEVEL"))
                {
                    lvl = "Vpp";
                    isp_lvl = "VPP";
                }
                // Gives the device time to prepare its reply before polling starts.
                Thread.Sleep(75);
                //read until the expected reply arrives, at most 15 reads without data
                while ((!str.Contains(until_this) || (!str.Contains(lvl) && !(str.Contains(isp_lvl))))
                    && empty_reads < 15)
                {
                    for (j = 0; j < receive_length; j++)
                    {
                        ReceiveData[j] = 0;
                    }
                    // Each receive asks for up to a full 64-byte packet. The clearing loop above
                    // wipes only as many bytes as the previous read returned.
                    receive_length = INPUT_PACKET_SIZE;
                    SendData[MPUSB_COMMAND] = MPUSB_RECEIVE;
                    j = SendReceivePacket(SendData, 1, ReceiveData, &receive_length);
                    // A failed transfer brings no bytes, whatever length it left behind.
                    if (j != 1) receive_length = 0;
                    for (j = 0; j < receive_length; j++)
                    {
                        str = str + (char)ReceiveData[j];
                        // The miss counter restarts whenever any byte arrives, so the loop ends
                        // only after 15 consecutive reads that return no data.
                        empty_reads = 0;
                    }
                    empty_reads++;
                }
            }
            catch { }
            return str;
        }


        /// <summary>
        /// Sends receive command 0 once and returns up to 64 reply bytes as characters.
        /// </summary>
        public unsafe string USB_terminal_read()
        {
            uint bytes_read;
            byte j;
            byte* SendData = stackalloc byte[INPUT_PACKET_SIZE];
            byte* ReceiveData = stackalloc byte[INPUT_PACKET_SIZE];
            string str = "";

            try
            {
                bytes_read = INPUT_PACKET_SIZE;

                SendData[MPUSB_COMMAND] = MPUSB_RECEIVE;

                SendReceivePacket(SendData, 1, ReceiveData, &bytes_read);
                for (j = 0; j < bytes_read; j++)
                {
                    str = str + (char)ReceiveData[j];
                }
            }
            catch { }
            return str;
        }


        private string Connected_VID;               //keeps track of which VID is used for the connection.

        public static class ResourceExtractor
        {
            public static void ExtractResourceToFile(string resourceName, string filename)
            {
                try
                {
                    // The existence test always checks "mpusbapi.dll", whatever filename is passed
                    // in. Windows file names are case-insensitive, so this matches the
                    // "MPUSBAPI.dll" named in DllImport.
                    if (!(System.IO.File.Exists("mpusbapi.dll")))
                    {
                        using (System.IO.Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                        {
                            using (System.IO.FileStream file = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate))
                            {
                                // An existing file whose length already equals the resource length
                                // is left untouched.
                                if (file.Length == resource.Length)
                                    return;
                                byte[] bytes = new byte[resource.Length];
                                resource.Read(bytes, 0, bytes.Length);
                                file.Write(bytes, 0, bytes.Length);
                                // Truncates a longer file that OpenOrCreate opened, so no old
                                // bytes remain after the new content.
                                file.SetLength(bytes.Length);
                            }
                        }
                    }
                }
                catch (SystemException)
                {
                    System.Windows.Forms.MessageBox.Show("Error accessing supporting files\nPlease ensure you have Read/Write access");
                    // A missing resource also ends up here, because the null stream causes a
                    // NullReferenceException, which is a SystemException.
                    dll_extract_failed = 1;
                }
            }
        }



        //****************************************************************************
        //User Payload Definitions: These are the user defined USB packets for this
        //firmware. They need to be instantiated in all the USB microcontroller side
        //firmware and the PC side software
        //****************************************************************************

        //For MPUSB_SEND and MPUSB_RECEIVE commands
        private const byte MPUSB_SEND = 1;
        /// <summary>
        /// MPUSB_RECEIVE and MPUSB_COMMAND are both 0. One is a command value and the other is the
        /// byte position where a command is written.
        /// </summary>
        private const byte MPUSB_RECEIVE = 0;
        private const byte MPUSB_COMMAND = 0;
        private const byte MPUSB_ADDRESS = 1; //Memory address
        //If MPUSB_COUNT = 0, no data bytes are in the packet, and only command is performed.

        private const byte MPUSB_COUNT = 2; //Data counter
        private const byte MPUSB_DATA = 3; //Beginning of Data Section 1st byte

        /// <summary>
        /// MP_WRITE and MP_READ must match what _MPUSBOpen expects for the endpoint direction.
        /// </summary>
        const uint MP_WRITE = 0;                    //1 indicates IN, 0 indicates Out. Used when calling
        const uint MP_READ = 1;                    //the _MPUSBOpen function
        const uint MP_RESERVED = 0;

        /// <summary>
        /// Matches the 64-byte stack buffers used by the string methods.
        /// </summary>
        const byte INPUT_PACKET_SIZE = 64;          //Size of expected firmware input report.
    }

}

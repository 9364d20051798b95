/*
 * Polls a 16-channel Modbus TCP I/O card and sets its outputs. clentinit opens two connections to
 * the same host and port. One connection reads inputs; the other reads and writes outputs. It
 * registers a reply callback on each and starts two polling threads. The threads only send
 * requests; replies arrive through the callbacks, which decode two status bytes into the
 * Inputstate and Outputstate arrays, where -1 marks a channel whose state is unknown. Set_single
 * passes a write to the output thread through the shared Startaddr, Value and outputflag fields,
 * then waits for Outputstate to show the new level.
 */
using System;
using System.Linq;
using System.Text;
using MiviVia.Baseclass;
using System.Threading;


namespace MiviVia.ControlModule.ExIOCard
{
    public class TCP517F
    {
        private Tcpclient Client_Readinput;//用于读input口
        private Tcpclient Client_ReadorSetoutput;//用于读和写output口
        private Thread INPUT_REFRUSH;//input口
        private Thread OUTPUT_REFRUSH;//output口
        /// <summary>
        /// Channel and level for the next write; Set_single sets them and the output thread reads
        /// them when outputflag is true.
        /// </summary>
        public int Startaddr;
        public bool Value;
        /// <summary>
        /// Raised by Set_single to request a write; the output thread clears it after one
        /// write_single attempt.
        /// </summary>
        public bool outputflag = false;
        /// <summary>
        /// Starts true, so Set_single fails until the output thread has started and cleared it; it
        /// is set true again after any failed write or output poll send.
        /// </summary>
        public bool outputerror = true;
        private String _IP = "192.168.1.75";
        private int _PORT = 502;
        /// <summary>
        /// One entry per channel: 1 on, 0 off, -1 unknown after init or a failed send. The
        /// callbacks replace the whole array reference rather than editing entries.
        /// </summary>
        private int[] _inputstate = new int[16];
        private int[] _outputstate = new int[16];

        public TCP517F()
        {
        }
        public String IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
        public int PORT
        {
            get { return _PORT; }
            set { _PORT = value; }
        }
        public int[] Inputstate
        {
            get { return _inputstate; }
            set { _inputstate = value; }
        }
        public int[] Outputstate
        {
            get { return _outputstate; }
            set { _outputstate = value; }
        }

        /// <summary>
        /// Resets both state arrays to -1, connects both clients and waits one second. It starts
        /// the polling threads only when both createConn calls returned true; an exception yields
        /// false.
        /// </summary>
        public bool clentinit()
        {
            try
            {
                for (int q = 0; q < 16; q++)
                {
                    _inputstate[q] = -1;
                    _outputstate[q] = -1;
                }
                bool value1, value2;
                Client_Readinput = new Tcpclient(_IP, _PORT);
                value1 = Client_Readinput.createConn();
                Client_Readinput.setCallback(ReceiveReadinputCallback);
                Client_ReadorSetoutput = new Tcpclient(_IP, _PORT);
                value2 = Client_ReadorSetoutput.createConn();
                Client_ReadorSetoutput.setCallback(ReceiveReadoutputCallback);
                System.Threading.Thread.Sleep(1000);
                if (value1 && value2)
                { run(); return true; }
                else return false;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }
        //两个byte对应的数字转int数组
        public int[] twobyteTointarr(byte high, byte low)
        {
            // Builds a 16-character binary string, high byte first, then reads it backwards, so
            // index 0 is bit 0 of low. Example: high 0x01, low 0x03 gives "0000000100000011", so
            // entries 0, 1 and 8 are 1 and the rest are 0.
            String str = Convert.ToString(high, 2).PadLeft(8, '0') + Convert.ToString(low, 2).PadLeft(8, '0');
            int[] tempArr = new int[16];
            for (int ci = 0; ci < 16; ci++)
                tempArr[ci] = int.Parse(str[15 - ci].ToString());
            return tempArr;
        }
        //读input口回调
        public void ReceiveReadinputCallback(byte[] data, int effective)
        {
            if (effective == 10)//写完单个input口的返回，byte[]长度10
            {
                if (data[5] == 4 && data[6] == 1 && data[7] == 2 && data[8] == 1)
                {
                }
            }
            else if (effective == 11)//读取所有的input口状态，byte[]长度11
            {
                // Accepts only a reply whose length byte is 5, unit is 1, function is 0x02 (read
                // discrete inputs) and byte count is 2; data[9] carries channels 0-7 and data[10]
                // carries channels 8-15.
                if (data[5] == 5 && data[6] == 1 && data[7] == 2 && data[8] == 2)
                    _inputstate = twobyteTointarr(data[10], data[9]);
            }
        }
        //读input/output口回调
        public void ReceiveReadoutputCallback(byte[] data, int effective)
        {
            if (effective == 11)//读取所有的output口状态，byte[]长度11
            {
                // Same header check as for inputs, but for function 0x01 (read coils), which
                // reports the outputs.
                if (data[5] == 5 && data[6] == 1 && data[7] == 1 && data[8] == 2)
                    _outputstate = twobyteTointarr(data[10], data[9]);
            }
        }

        public void run()
        {
            // Both threads loop forever; only Close stops them, by aborting them.
            INPUT_REFRUSH = new System.Threading.Thread(input);
            INPUT_REFRUSH.Start();
            OUTPUT_REFRUSH = new System.Threading.Thread(output);
            OUTPUT_REFRUSH.Start();
        }
        private void input()
        {

            while (true)
            {
                // Sends a read request about every 10 ms. The reply is decoded later by
                // ReceiveReadinputCallback, so success here is only the result of senddata, not a
                // decoded reply.
                System.Threading.Thread.Sleep(10);
                if (!read_totalinput())
                {
                    for (int q = 0; q < 16; q++)
                    {
                        _inputstate[q] = -1;
                    }
                    // MessageBox.Show is modal, so this thread stops polling until OK is clicked;
                    // the loop then retries with the same client object.
                    System.Windows.Forms.MessageBox.Show("Disconnect from server! , click ok to try to reconnect to the server", "",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.ServiceNotification);
                }
            }
        }
        private void output()
        {
            // Clears the initial true so Set_single can proceed once this thread is running.
            outputerror = false;
            while (true)
            {
                System.Threading.Thread.Sleep(10);
                if (outputflag)//若设置标志true代表要设置output口
                {
                    outputerror = false;
                    // A requested write takes the place of that cycle's poll; a failed send marks
                    // all outputs unknown.
                    if (!write_single(Startaddr, Value))
                    {
                        for (int q = 0; q < 16; q++)
                        {
                            _outputstate[q] = -1;
                        }
                        outputerror = true;
                    }
                    else outputerror = false;
                    // Cleared even after a failure, so each Set_single pass gets exactly one write
                    // attempt.
                    outputflag = false;
                }
                else//否则读output口状态
                {
                    if (!read_totaloutput())
                    {
                        for (int q = 0; q < 16; q++)
                        {
                            _outputstate[q] = -1;
                        }
                        outputerror = true;
                    }
                    else outputerror = false;
                }
            }
        }
        /// <summary>
        ///读single_input(out手册里是input)
        /// </summary>
        public bool read_single(int startAddress)
        {
            byte[] id = BitConverter.GetBytes(0u);//事务ID
            byte[] pid = BitConverter.GetBytes(0);//协议ID
            byte[] length = BitConverter.GetBytes(6);//后面的数据长度
            byte address = 1;
            byte code = 0x02;//序号
            byte[] discreteInputsAddress = BitConverter.GetBytes(startAddress);//input口开始位置
            byte[] discreteInputsCount = BitConverter.GetBytes(1);//读数量
            // 12-byte Modbus TCP request: transaction id 0, protocol id 0, length 6, unit 1,
            // function, then start address and count. Each int from BitConverter is taken as [1]
            // then [0], giving big-endian bytes on a little-endian machine; for example,
            // startAddress 3 becomes 00 03.
            byte[] send = new byte[] { id[1], id[0], pid[1], pid[0], length[1], length[0], address, code, discreteInputsAddress[1], discreteInputsAddress[0], discreteInputsCount[1], discreteInputsCount[0] };
            Console.WriteLine(ToHexString(send.Length, send));
            return Client_Readinput.senddata(send);
        }
        /// <summary>
        ///读total_input
        /// </summary>
        public bool read_totalinput()
        {
            byte[] id = BitConverter.GetBytes(0u);//事务ID
            byte[] pid = BitConverter.GetBytes(0);//协议ID
            byte[] length = BitConverter.GetBytes(6);//后面的数据长度
            byte address = 1;
            byte code = 0x02;//序号
            byte[] discreteInputsAddress = BitConverter.GetBytes(0);//input口开始位置
            // Reads 16 inputs from address 0, which produces the 11-byte, two-data-byte reply that
            // ReceiveReadinputCallback expects.
            byte[] discreteInputsCount = BitConverter.GetBytes(16);//读数量
            byte[] send = new byte[] { id[1], id[0], pid[1], pid[0], length[1], length[0], address, code, discreteInputsAddress[1], discreteInputsAddress[0], discreteInputsCount[1], discreteInputsCount[0] };
            Console.WriteLine(ToHexString(send.Length, send));
            return Client_Readinput.senddata(send);
        }
        /// <summary>
        ///读total_output
        /// </summary>
        public bool read_totaloutput()
        {
            byte[] id = BitConverter.GetBytes(0u);//事务ID
            byte[] pid = BitConverter.GetBytes(0);//协议ID
            byte[] length = BitConverter.GetBytes(6);//后面的数据长度
            byte address = 1;
            // Function 0x01 reads coils, meaning the outputs, and is sent on the output
            // connection.
            byte code = 0x01;//序号
            byte[] discreteInputsAddress = BitConverter.GetBytes(0);//input口开始位置
            byte[] discreteInputsCount = BitConverter.GetBytes(16);//读数量
            byte[] send = new byte[] { id[1], id[0], pid[1], pid[0], length[1], length[0], address, code, discreteInputsAddress[1], discreteInputsAddress[0], discreteInputsCount[1], discreteInputsCount[0] };
            Console.WriteLine(ToHexString(send.Length, send));
            return Client_ReadorSetoutput.senddata(send);
        }
        public bool Set_single(int startAddress, bool value)
        {
            // Allows up to 10 mismatching checks 30 ms apart, roughly 300 ms, before giving up.
            int time = 10;
            int count = 0;
            while (true)
            {
                // Re-posts the request on each pass, so the output thread may write the same value
                // several times before a poll confirms it.
                Startaddr = startAddress;
                Value = value;
                outputflag = true;
                System.Threading.Thread.Sleep(30);
                // The sleep gives the output thread time to write and poll; an error flag from
                // either makes this return false at once.
                if (outputerror == true)
                    return false;
                if (value == true)
                {
                    // Passes only once a later read-coils reply shows the channel at 1; a value of
                    // 0 or -1 counts as a miss. startAddress must be 0-15, or the index throws.
                    if (Outputstate[startAddress] != 1)
                    {
                        count++;
                        if (count >= time) { count = 0; return false; }
                        continue;
                    }
                    break;
                }
                else
                {
                    if (Outputstate[startAddress] != 0)
                    {
                        count++;
                        if (count >= time) { count = 0; return false; }
                        continue;
                    }
                    break;
                }


            }
            return true;
        }
        /// <summary>
        ///写single_output
        /// </summary>
        public bool write_single(int startAddress, bool value)
        {
            byte[] id = BitConverter.GetBytes(0u);//事务ID
            byte[] pid = BitConverter.GetBytes(0);//协议ID
            byte[] length = BitConverter.GetBytes(6);//后面的数据长度
            byte address = 1;
            byte code = 0x05;//序号
            byte[] discreteInputsAddress = BitConverter.GetBytes(startAddress);//input口开始位置
            byte discreteInputsValue;
            // In Modbus write single coil, FF 00 means on and 00 00 means off.
            if (value == true) discreteInputsValue = 0xFF;
            else discreteInputsValue = 0x00;
            byte[] send = new byte[] { id[1], id[0], pid[1], pid[0], length[1], length[0], address, code, discreteInputsAddress[1], discreteInputsAddress[0], discreteInputsValue, 0 };
            Console.WriteLine(ToHexString(send.Length, send));
            return Client_ReadorSetoutput.senddata(send);
        }
        /// <summary>
        ///写multiple_output
        /// </summary>
        public void write_multiple(bool value)
        {
            byte[] id = BitConverter.GetBytes(0u);//事务ID
            byte[] pid = BitConverter.GetBytes(0);//协议ID
            // The 6 bytes after the length field, plus the byte count and two data bytes.
            byte[] length = BitConverter.GetBytes(6 + 3);//后面的数据长度
            byte address = 1;
            byte code = 0x0F;//序号
            byte[] outputAddress = BitConverter.GetBytes(0);//output口开始位置
            byte[] outputCount = BitConverter.GetBytes(16);//output口数量

            byte[] outputValue = new byte[2];
            // GetBytes(0xffff) yields FF FF 00 00 and only [1] and [0] are sent, so all 16 outputs
            // go on, or all go off for 0. The senddata result is discarded.
            if (value == true) outputValue = BitConverter.GetBytes(0xffff);
            else outputValue = BitConverter.GetBytes(0);

            byte[] send = new byte[] { id[1], id[0], pid[1], pid[0], length[1], length[0], address, code, outputAddress[1], outputAddress[0], outputCount[1], outputCount[0], 2, outputValue[1], outputValue[0] };
            Console.WriteLine(ToHexString(send.Length, send));
            Client_ReadorSetoutput.senddata(send);
        }


        /// <summary>
        /// Formats the first length bytes as upper-case two-digit hex, each followed by a space;
        /// null gives an empty string, and a length beyond the array throws.
        /// </summary>
        public static String ToHexString(int length, byte[] bytes)
        {
            String str = String.Empty;
            if (bytes != null)
            {
                StringBuilder builder = new StringBuilder();
                for (int index = 0; index < length; index++)
                {
                    for (int k = 0; k < 1; k++)
                        builder.Append(bytes[index].ToString("X2") + " ");
                }
                str = builder.ToString();
            }
            return str;
        }

        public void Close()
        {
            try
            {
                // Aborts a refresh thread only while it is running or sleeping; any exception
                // during shutdown is ignored.
                if (INPUT_REFRUSH != null && (INPUT_REFRUSH.ThreadState == System.Threading.ThreadState.Running || INPUT_REFRUSH.ThreadState == System.Threading.ThreadState.WaitSleepJoin)) INPUT_REFRUSH.Abort();
                if (OUTPUT_REFRUSH != null && (OUTPUT_REFRUSH.ThreadState == System.Threading.ThreadState.Running || OUTPUT_REFRUSH.ThreadState == System.Threading.ThreadState.WaitSleepJoin)) OUTPUT_REFRUSH.Abort();
                if (Client_Readinput != null)
                    Client_Readinput.close_connection();
                if (Client_ReadorSetoutput != null)
                    Client_ReadorSetoutput.close_connection();
            }
            catch { }
        }
    }
}

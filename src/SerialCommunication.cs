/*
 * Wraps a single SerialPort shared by the whole program: SerialPortInit reopens it on a given
 * port, and commands go out through SerialWriteAndRead, which writes the text and reads the reply
 * up to the terminator. Read and write timeouts are turned into plain exceptions naming the
 * method.
 */
using System;
using System.IO.Ports;

namespace Test
{
    static class SerialCommunication
    {
        private static readonly SerialPort serialPort = new SerialPort();
        private static int readWriteTimeout = 1000;
        private static string endOfString = "\0"; // by Default
        private static readonly object _commandLock = new object();

        public static void SerialPortInit(string portName)
        {
            // Closing first lets a later call switch the same port object to another port name.
            if (serialPort.IsOpen) { serialPort.Close(); }
            serialPort.PortName = portName;
            serialPort.BaudRate = 115200;
            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
            serialPort.ReadTimeout = readWriteTimeout;
            serialPort.WriteTimeout = readWriteTimeout;
            serialPort.Open();
        }

        public static string SerialRead()
        {
            try
            {
                // Returns the text before the terminator, without it, and waits at most
                // readWriteTimeout ms.
                return serialPort.ReadTo(endOfString);
            }
            catch (TimeoutException)
            {
                throw new Exception("SerialRead(): timeout");
            }
        }

        public static void SerialWrite(string text)
        {
            try
            {
                serialPort.Write(text);
            }
            catch (TimeoutException)
            {
                throw new Exception("SerialWrite(): timeout");
            }
        }

        public static string SerialWriteAndRead(string text)
        {
            // Holding the lock over both steps keeps one caller's reply from being read by another
            // caller.
            lock (_commandLock)
            {
                SerialWrite(text);
                return SerialRead();
            }
        }

        public static string[] GetSerialPorts()
        {
            return SerialPort.GetPortNames();
        }

        public static void ClosePort()
        {
            if (serialPort.IsOpen) { serialPort.Close(); }
        }
    }
}

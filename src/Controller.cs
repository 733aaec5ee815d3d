/*
 * Finds the device by probing serial ports: Connect opens each port through SerialCommunication,
 * sends the identify command and keeps the first port whose reply matches, closing the rest;
 * Disconnect closes that shared port.
 */
using System;

namespace Test
{
    internal class Controller
    {
        private bool IsConnected { get; set; }

        public Controller()
        {

        }

        public void Connect()
        {
            IsConnected = false;

            try
            {
                string[] portNames = SerialCommunication.GetSerialPorts();

                foreach (string port in portNames)
                {
                    try
                    {
                        SerialCommunication.SerialPortInit(port);
                        // The reply must equal this text exactly; any other reply, or an
                        // exception, closes the port and the next one is tried.
                        if (GetID() == "Modul comanda")
                        {
                            IsConnected = true;
                            // Returns with the matching port left open for later commands.
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        // Port unavailable or not answering: try the next one
                    }

                    SerialCommunication.ClosePort();
                }

                // Also thrown when no ports exist.
                if (!IsConnected) { throw new Exception("Not connected"); }
            }
            catch
            {
                throw;
            }
        }

        public void Disconnect()
        {
            SerialCommunication.ClosePort();
            IsConnected = false;
        }

        public string GetID()
        {
            return SerialCommunication.SerialWriteAndRead("i");
        }
    }
}

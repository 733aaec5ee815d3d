using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Test.Tests
{
    // One class, so that the tests sharing the one static serial port never run in parallel.
    public class SerialConnectionTests
    {
        [Fact]
        public void ConnectKeepsTheModulesPortAndDisconnectClosesIt()
        {
            using (new ControlModule("/dev/ttyUSB90", "Modul"))
            using (new ControlModule("/dev/ttyUSB91", null))
            using (new ControlModule("/dev/ttyUSB92", "Modul comanda"))
            {
                SystemManager.Instance.Connect();
                Assert.Equal("Modul comanda", SerialCommunication.SerialWriteAndRead("i"));

                SystemManager.Instance.Disconnect();
                Assert.Throws<InvalidOperationException>(() => SerialCommunication.SerialWrite("i"));
            }
        }

        [Fact]
        public void ConnectWithoutModuleThrowsAndLeavesNoPortOpen()
        {
            using (new ControlModule("/dev/ttyUSB90", "Modul"))
            using (new ControlModule("/dev/ttyUSB91", null))
            {
                Exception error = Assert.Throws<Exception>(() => SystemManager.Instance.Connect());
                Assert.Equal("Not connected", error.Message);
                Assert.Throws<InvalidOperationException>(() => SerialCommunication.SerialWrite("i"));
            }
        }

        [Fact]
        public void SwitchingOffWhileProbingLeavesThePortClosed()
        {
            // The module stands between two silent ports, so one of them is probed first in
            // either order that the ports are listed in.
            using (new ControlModule("/dev/ttyUSB90", null))
            using (new ControlModule("/dev/ttyUSB91", "Modul comanda"))
            using (new ControlModule("/dev/ttyUSB92", null))
            {
                // Each switch runs its job on its own thread, as the view model's workers do.
                var connect = new Thread(SystemManager.Instance.Connect);
                connect.Start();
                Thread.Sleep(300);
                SystemManager.Instance.Disconnect();
                connect.Join();
                Assert.Throws<InvalidOperationException>(() => SerialCommunication.SerialWrite("i"));
            }
        }

        // Runs stubs/control-module.sh for one port, and stops it so that no device link stays.
        private sealed class ControlModule : IDisposable
        {
            private readonly Process process;
            private readonly string device;

            public ControlModule(string device, string identity)
            {
                this.device = device;
                string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "control-module.sh");
                process = Process.Start(new ProcessStartInfo("bash", $"\"{script}\" {device} \"{identity}\"") { UseShellExecute = false });
                for (int i = 0; i < 100 && !File.Exists(device); i++)
                {
                    Thread.Sleep(50);
                }
            }

            public void Dispose()
            {
                // A plain kill lets socat remove the device link itself.
                Process.Start("kill", process.Id.ToString()).WaitForExit();
                process.WaitForExit();
            }
        }
    }
}

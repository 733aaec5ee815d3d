namespace Test
{
    /// <summary>
    /// Single shared instance so every caller drives the same controller and port.
    /// </summary>
    public class SystemManager
    {
        private static readonly SystemManager instance = new SystemManager();

        public static SystemManager Instance => instance;

        private readonly Controller controller = new Controller();

        // Each connect or disconnect holds the controller for its whole run, so switching off while
        // a probe is still running waits for it instead of closing the port under it.
        public void Connect()
        {
            lock (controller)
            {
                controller.Connect();
            }
        }

        public void Disconnect()
        {
            lock (controller)
            {
                controller.Disconnect();
            }
        }
    }
}

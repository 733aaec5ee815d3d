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

        public void Connect()
        {
            controller.Connect();
        }

        public void Disconnect()
        {
            controller.Disconnect();
        }
    }
}

namespace IPSxCore
{
    /// <summary>
    /// Whether the background service is connected to its project server, shared with the other
    /// processes of the machine under one name: the service sets it, the main window reads it.
    /// </summary>
    public class NetworkStatus
    {
        private readonly InterprocessCounter counter = new InterprocessCounter();

        public void Init(string name)
        {
            counter.Init(name);
        }

        public bool Connected
        {
            get => counter.Count() > 0;
            set
            {
                if (value)
                    counter.SetOn();
                else
                    counter.SetOff();
            }
        }
    }
}

using System;

namespace IPSxCore
{
    public delegate void AppEventHandler(AppEvent appEvent);

    /// <summary>
    /// An event a plug-in or a program part sends to the hosting application through
    /// PluginManager.SendEvent. Handlers mark it handled and may set a result for the sender.
    /// </summary>
    public class AppEvent
    {
        public AppEvent(string name)
        {
            Name = name;
        }

        public AppEvent(string name, object sender)
        {
            Name = name;
            Sender = sender;
        }

        public AppEvent(string name, object sender, object parameter)
            : this(name, sender)
        {
            Parameter = parameter;
        }

        public string Name { get; set; }
        public object Sender { get; set; }
        public object Parameter { get; set; }
        public object Result { get; set; }
        public Exception Exception { get; set; }
        public bool IsHandled { get; set; }

        public override string ToString() => Name;
    }
}

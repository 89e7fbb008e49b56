// Stand-in for PureMVC's Notification (PureMVC not available).
using PureMVC.Interfaces;

namespace PureMVC.Patterns.Observer
{
    public class Notification : INotification
    {
        public Notification(string name, object body = null, string type = null)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        public string Name { get; }
        public object Body { get; set; }
        public string Type { get; set; }
    }
}

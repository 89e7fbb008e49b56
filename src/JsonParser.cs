using System.Collections.Generic;
using Newtonsoft.Json.Linq;

// Gathers the items of a log line (packet) and gives them as one JSON array.
public class JsonParser
{
    public class Packet : List<JToken>
    {
        public JArray toJArray()
        {
            return new JArray(ToArray());
        }
    }

    public Packet packet = new Packet();
}

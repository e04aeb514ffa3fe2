using System.Collections.Generic;

namespace IPSxCore
{
    /// <summary>
    /// A function an expression can call: its name, result type and parameter names.
    /// </summary>
    public class Function
    {
        public Function()
        {
        }

        public Function(string name, string type, IEnumerable<string> parameters = null)
        {
            Name = name;
            Type = type;
            if (parameters != null) Parameters.AddRange(parameters);
        }

        public string Name { get; set; }

        public string Type { get; set; }

        public List<string> Parameters { get; } = new List<string>();
    }
}

/*
 * Simple id and name pairs for databases, object types, object classes and data sources. All four
 * classes share the same shape: two settable strings filled by the constructor.
 */
namespace DraneTia
{
    public class Database
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stores both arguments as given, with no check for null or empty values.
        /// </summary>
        public Database(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    public class ObjectType
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public ObjectType(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    public class ObjectClass
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public ObjectClass(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    public class DataSource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public DataSource(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}

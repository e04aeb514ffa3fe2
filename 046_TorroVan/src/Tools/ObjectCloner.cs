namespace TorroVan.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;


    /// <summary>
    /// Class for cloning objects using reflection.
    /// </summary>
    public static class ObjectCloner
    {
        /// <summary>
        /// Method that clones a single object.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="source">Source object to copy data from.</param>
        /// <param name="target">Target object to copy data to.</param>
        public static void Clone<T>(T source, T target)
        {
            // Uses the compile-time type T, not the runtime type, so members that exist only on
            // derived types are not copied.
            Type type = typeof(T);

            PropertyInfo[] properties = type.GetProperties();
            FieldInfo[] fields = type.GetFields();

            foreach (PropertyInfo property in properties)
            {
                if (property.CanWrite)
                {
                    // This is a shallow copy: reference-type values end up shared between source
                    // and target. Read-only properties are skipped. Indexed properties would throw
                    // here.
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }

            foreach (FieldInfo field in fields)
            {
                // Only public instance and static fields are covered, so private state is not
                // copied.
                field.SetValue(target, field.GetValue(source));
            }
        }

        /// <summary>
        /// Method that clones the contents of a list.
        /// </summary>
        /// <typeparam name="T">The type of list item.</typeparam>
        /// <param name="source">Source list items will be copied from.</param>
        /// <param name="target">Target list items will be copied to.</param>
        /// <exception cref="System.ArgumentNullException">Either source or target are null.</exception>
        public static void Clone<T>(IList<T> source, IList<T> target)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Items are appended to the target without clearing it first, and the references are
            // shared, not cloned.
            foreach (T item in source)
            {
                target.Add(item);
            }
        }
    }
}

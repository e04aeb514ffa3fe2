using System;
using System.Windows;
using WPFLocalizeExtension.Engine;
using Microsoft.Win32;
using System.ComponentModel;

namespace RenvaVel
{
    /// <summary>Predefined regular expressions</summary>
    public class BuildInRegex
    {
        /// <summary>Regular expression script id</summary>
        public String Id { get; private set; }
        /// <summary>Regular expression script description</summary>
        public String Description
        {
            // The stored Id is a resource key; the text shown is its localized string.
            get
            {
                String description = this.Id;
                // If the lookup fails, the out value may differ from the Id, so callers should not
                // assume the key comes back.
                Babl.TryGetString(description, out description);
                return description;
            }

            set
            {
                // Setting the description stores a key, not the text.
                this.Id = value;
            }
        }
        /// <summary>Sample</summary>
        public String Sample { get; set; }
        /// <summary>Regular Expression</summary>
        public String Regex { get; set; }

        /// <summary>Build-in regex constructor</summary>
        /// <param name="description">Regular expression script description</param>
        /// <param name="sample">Sample</param>
        /// <param name="regex">Regular Expression</param>
        public BuildInRegex(String description, String sample, String regex)
        {
            // The description argument becomes the Id used as the lookup key.
            this.Description = description;
            this.Sample = sample;
            this.Regex = regex;
        }

       /// <summary>Regular Expression to string</summary>
        public override String ToString()
        {
            // Lists and text bindings show the pattern, not the description.
            return this.Regex;
        }
    }
}

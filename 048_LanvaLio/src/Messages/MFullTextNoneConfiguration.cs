/*
 * A concrete subclass with no members of its own, so it carries only the base engine and display
 * fields plus its own sdstype tag.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFullTextNoneConfiguration : MFullTextConfiguration
    {
        public MFullTextNoneConfiguration()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFullTextNoneConfiguration(MFullTextNoneConfiguration toCopy) : base(toCopy)
        {
        }

        public override void Initialize()
        {
            // The base reset runs first; this class's own defaults set nothing.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}

/*
 * Adds no criteria to MJobSearchCriteria; its constructors and Initialize forward to the base,
 * giving searches over scheduled jobs a type of their own.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobSearchCriteria : MJobSearchCriteria
    {
        public MScheduledJobSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobSearchCriteria(MScheduledJobSearchCriteria toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize resets inherited criteria; the local step adds nothing.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}

/*
 * Adds no criteria to MJobRunSearchCriteria; its constructors and Initialize forward to the base,
 * giving searches over scheduled-job runs a type of their own.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobRunSearchCriteria : MJobRunSearchCriteria
    {
        public MScheduledJobRunSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobRunSearchCriteria(MScheduledJobRunSearchCriteria toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize resets inherited criteria, and the local step adds nothing.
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

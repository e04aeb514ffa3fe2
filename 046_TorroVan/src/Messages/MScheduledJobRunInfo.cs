/*
 * Adds nothing to MJobRunInfo; its constructors and Initialize only forward to the base class,
 * giving scheduled-job runs a type of their own.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobRunInfo : MJobRunInfo
    {
        public MScheduledJobRunInfo()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobRunInfo(MScheduledJobRunInfo toCopy)
            : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize runs before the local step, which assigns nothing.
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

/*
 * Reports how far the generation of one report has got: its code, a phase string, an optional
 * progress value and an optional error text. Phase is meant to hold one of the six values in
 * ALL_PHASE, but the class neither assigns nor checks it. Copying is deep for Code and plain for
 * the other fields.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MReportInfo : TorroVan.LowLevel.IMessage
    {
        public static readonly string PHASE_QUEUED = "queued";

        public static readonly string PHASE_COMPUTING = "computing";

        public static readonly string PHASE_COMPLETED = "completed";

        public static readonly string PHASE_FAILED = "failed";

        public static readonly string PHASE_SENT = "sent";

        public static readonly string PHASE_SENT_FAILED = "sent_failed";

        public static readonly string[] ALL_PHASE = new string[] {
                PHASE_QUEUED,
                PHASE_COMPUTING,
                PHASE_COMPLETED,
                PHASE_FAILED,
                PHASE_SENT,
                PHASE_SENT_FAILED};

        /// <summary>
        /// le code du rapport
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        /// <summary>
        /// phase d'avancement de la génération du rapport: queued | computing, completed | failed, sent, sent_failed
        /// </summary>
        [JsonProperty(PropertyName = "phase")]
        public string Phase;
        
        /// <summary>
        /// pourcentage d'avancement de la génération du rapport
        /// </summary>
        [JsonProperty(PropertyName = "progress")]
        public int? Progress;
        
        /// <summary>
        /// message d'erreur éventuel
        /// </summary>
        [JsonProperty(PropertyName = "error")]
        public string Error;

        /// <summary>
        /// All four fields start null, since InitializeSpecificFields assigns nothing.
        /// </summary>
        public MReportInfo()
        {
            this.InitializeSpecificFields();
        }

        public MReportInfo(MReportInfo toCopy)
        {
            // Clones Code through the constructor of its runtime type that takes such an instance,
            // so a subclass of MCode stays that subclass in the copy. If that type has no such
            // constructor, Activator throws MissingMethodException. A null Code stays null.
            this.Code = (toCopy.Code!=null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
            this.Phase = toCopy.Phase;
            // Progress is a nullable int, so "no value" (null) stays distinct from 0 percent.
            this.Progress = toCopy.Progress;
            this.Error = toCopy.Error;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}

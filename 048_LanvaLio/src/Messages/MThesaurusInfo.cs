/*
 * Extends the thesaurus creation data with a state and two timestamps. Its copy constructor lets
 * the base class copy its own members first and then adds these three.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{	
	/// <summary>
    /// Information about a thesaurus
    /// </summary>
   [Serializable]
   public class MThesaurusInfo : MThesaurusCreateData
	{		
		/// <summary>
        /// State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State { get; set; }

		/// <summary>
        /// Creation date
        /// </summary>
        [JsonProperty(PropertyName = "creationDate")]
        public System.DateTime CreationDate { get; set; }

		/// <summary>
        /// Update date
        /// </summary>
        [JsonProperty(PropertyName = "updateDate")]
        public System.DateTime UpdateDate { get; set; }


		public MThesaurusInfo() 
		{
			InitializeSpecificFields();
		}

        public MThesaurusInfo(MThesaurusInfo toCopy) : base(toCopy)
        {
            // Activator builds a new object of the state's runtime type by passing the original to
            // that type's one-argument constructor, so a subclass of MState stays a subclass. A
            // null state stays null.
            State = toCopy.State != null
                ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State)
                : null;

            CreationDate = toCopy.CreationDate;

            UpdateDate = toCopy.UpdateDate;
           
		}

		public override void Initialize()
		{
			base.Initialize();

			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
            
		}
	}
}

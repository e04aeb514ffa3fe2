/*
 * Adds no members of its own to MInstanceShortInfo. Its constructors and Initialize only pass
 * through to the base class, whose own setup runs first.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thesaurus short info
    /// </summary>
    [Serializable]
    public class MThesaurusShortInfo : MInstanceShortInfo
    {
	
		public MThesaurusShortInfo() 
		{
			InitializeSpecificFields();
		}

        public MThesaurusShortInfo(MThesaurusShortInfo toCopy) : base(toCopy)
        {           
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

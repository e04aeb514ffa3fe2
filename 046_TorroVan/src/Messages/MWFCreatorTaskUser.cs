/*
 * Defines a subtype of MWFTaskUser that adds no fields, so its data, JSON form and copy behaviour
 * all come from the base class and only its type sets it apart.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFCreatorTaskUser : MWFTaskUser
	{



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFCreatorTaskUser() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFCreatorTaskUser
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFCreatorTaskUser(MWFCreatorTaskUser toCopy) : base(toCopy)
        {
        }

        /// <summary>
        /// base.Initialize runs first so base defaults are set before this class's own, which are
        /// empty.
        /// </summary>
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

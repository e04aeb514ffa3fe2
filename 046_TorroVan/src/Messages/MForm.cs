using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MForm : IMessage

    /// <summary>
    /// Message representing a form
    /// </summary>
    [Serializable]
    public class MForm : IMessage
    {

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MForm()
        {
            // This class declares no fields, so the default constructor and Initialize leave the
            // instance unchanged.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MForm(MForm toCopy)
        {

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Runs the empty per-class initializer; with no fields declared, nothing changes.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
    #endregion
}

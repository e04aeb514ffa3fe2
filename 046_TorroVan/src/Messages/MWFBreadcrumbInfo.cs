using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
	/// <summary>
	/// Information for breadcrumb to hav type and short code to identify a workflow graph, or a task or an other element.
	/// </summary>
    [Serializable]
    public class MWFBreadcrumbInfo : IMessage
	{
        /// <summary>
        /// The type of breadcrumb to All.
        ///  (Static var value= ALL)
        /// </summary>
        public static readonly String TYPE_ALL = "ALL";
        /// <summary>
        /// The type of breadcrumb to Profile.
        ///  (Static var value= PROFILE)
        /// </summary>
        public static readonly String TYPE_PROFILE = "PROFILE";
        /// <summary>
        /// The type of breadcrumb to Workflow.
        ///  (Static var value= WORKFLOW)
        /// </summary>
        public static readonly String TYPE_WORKFLOW = "WORKFLOW";
        /// <summary>
        /// The type of breadcrumb to Task.
        ///  (Static var value= TASK)
        /// </summary>
        public static readonly String TYPE_TASK = "TASK";
        /// <summary>
        /// The type of breadcrumb to Taskstatus.
        ///  (Static var value= TASKSTATUS)
        /// </summary>
        public static readonly String TYPE_TASKSTATUS = "TASKSTATUS";
        /// <summary>
        /// All breadcrumb types
        /// </summary>

        public static readonly String[] ALL_TYPE = { 
            TYPE_ALL,
            TYPE_PROFILE,
            TYPE_WORKFLOW,
            TYPE_TASK,
            TYPE_TASKSTATUS
        };

		/// <summary>
		/// Expected to be one of the TYPE_ values, but nothing here checks it.
		/// </summary>
		[JsonProperty(PropertyName = "type")]
        public String Type;

		[JsonProperty(PropertyName = "code")]
        public MCode Code;

		[JsonProperty(PropertyName = "label")]
        public String Label;

		/// <summary>
		/// Nullable, so "not stated" stays apart from false.
		/// </summary>
		[JsonProperty(PropertyName = "clickable")]
        public Boolean? Clickable;



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFBreadcrumbInfo() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFBreadcrumbInfo
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFBreadcrumbInfo(MWFBreadcrumbInfo toCopy) : base()
        {
			Type = toCopy.Type;
            // Cloned through its runtime type's copy constructor, so changing the copy leaves the
            // source untouched.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) :  null;
			Label = toCopy.Label;
			Clickable = toCopy.Clickable;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}

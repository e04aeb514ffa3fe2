/*
 * Describes a lookup for one object as a JSON-serializable step. Object type, parent expression,
 * creation user and index field name and value narrow the search, and two nullable settings say
 * what to do on several matches or none. Both of those behaviours default to stopping the
 * workflow, from the parameterless constructor and from Initialize.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionSearchUniqueObject : MAction
	{
		public MActionSearchUniqueObject()
		{
			InitializeSpecificFields();
		}

		public MActionSearchUniqueObject(MActionSearchUniqueObject toCopy)
			: base(toCopy)
		{
			// Each of the three code values is cloned through its runtime type's one-argument
			// constructor, which keeps subclasses intact. A null source value stays null.
			ObjectType = toCopy.ObjectType != null ? System.Activator.CreateInstance(toCopy.ObjectType.GetType(), new Object[] { toCopy.ObjectType }) as MCode : null;
			ParentExpression = toCopy.ParentExpression;
			CreationUser = toCopy.CreationUser != null ? System.Activator.CreateInstance(toCopy.CreationUser.GetType(), new Object[] { toCopy.CreationUser }) as MCode : null;
			IndexFieldName = toCopy.IndexFieldName != null ? System.Activator.CreateInstance(toCopy.IndexFieldName.GetType(), new Object[] { toCopy.IndexFieldName }) as MCode : null;
			IndexFieldValueExpression = toCopy.IndexFieldValueExpression;
			MoreThanOneResultOptions = toCopy.MoreThanOneResultOptions;
			NoResultOptions = toCopy.NoResultOptions;
			ResultVariableName = toCopy.ResultVariableName;
		}

		[JsonProperty(PropertyName = "objectType")]
		public MCode ObjectType { get; set; }
		
		[JsonProperty(PropertyName = "parentExpression")]
		public string ParentExpression { get; set; }
		
		[JsonProperty(PropertyName = "creationUser")]
		public MCode CreationUser { get; set; }
		
		[JsonProperty(PropertyName = "indexFieldName")]
		public MCode IndexFieldName { get; set; }
		
		[JsonProperty(PropertyName = "indexFieldValueExpression")]
		public string IndexFieldValueExpression { get; set; }
		
		/// <summary>
		/// Nullable, so JSON can set it to null and leave no behaviour chosen, even though the
		/// constructor set one.
		/// </summary>
		[JsonProperty(PropertyName = "moreThanOneResultOptions")]
		public Enums.EActionSearchUniqueObjectMultipleResultsBehaviour? MoreThanOneResultOptions { get; set; }
		
		[JsonProperty(PropertyName = "noResultOptions")]
		public Enums.EActionSearchUniqueObjectNoResultBehaviour? NoResultOptions { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			MoreThanOneResultOptions = Enums.EActionSearchUniqueObjectMultipleResultsBehaviour.StopWorkflow;
			NoResultOptions = Enums.EActionSearchUniqueObjectNoResultBehaviour.StopWorkflow;
		}
	}
}

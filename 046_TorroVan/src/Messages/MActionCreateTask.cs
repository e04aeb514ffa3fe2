/*
 * Describes a create-task step as a serializable message. Its task type is a nested
 * MActionDecision, and it also carries an integer priority, expressions for the object and
 * operator, a result variable name and a uniqueness flag. Only UniqueTaskForObject is reset by
 * InitializeSpecificFields. Priority relies on the int default of 0, which equals PRIORITY_NORMAL.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionCreateTask : MAction {
    /// <summary>
    /// The levels run from -2 to 2 with 0 as normal. Priority is a plain int, so any value fits in
    /// it; nothing here limits it to these five.
    /// </summary>
    public static readonly int PRIORITY_VERY_LOW = -2;
    public static readonly int PRIORITY_LOW = -1;
    public static readonly int PRIORITY_NORMAL = 0;
    public static readonly int PRIORITY_HIGH = 1;
    public static readonly int PRIORITY_VERY_HIGH = 2;
    

    [JsonProperty(PropertyName = "taskType")]
    public MActionDecision TaskType;
    [JsonProperty(PropertyName = "priority")]
    public int Priority; // Not nullable
    [JsonProperty(PropertyName = "objectExpression")]
    public string ObjectExpression;
    [JsonProperty(PropertyName = "operatorExpression")]
    public string OperatorExpression;
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName;
    [JsonProperty(PropertyName = "uniqueTaskForObject")]
    public bool UniqueTaskForObject = false; // Not nullable


    // Default constructor
    public MActionCreateTask() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionCreateTask(MActionCreateTask toCopy) : base(toCopy) {
      // Cloned through the runtime type's copy constructor, so a subclass of MActionDecision stays
      // that subclass in the copy.
      TaskType = ((toCopy.TaskType != null) ? (MActionDecision)Activator.CreateInstance(toCopy.TaskType.GetType(), new object[] { toCopy.TaskType }) : null);
      Priority = toCopy.Priority;
      ObjectExpression = toCopy.ObjectExpression;
      OperatorExpression = toCopy.OperatorExpression;
      ResultVariableName = toCopy.ResultVariableName;
      UniqueTaskForObject = toCopy.UniqueTaskForObject;
    }

    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
      UniqueTaskForObject = false;
    }
  }
}

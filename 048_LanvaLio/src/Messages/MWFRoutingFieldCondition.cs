/*
 * Describes a field test used in routing: an operator, a field code, an operand string and a list
 * of values, mapped to JSON. Construction and Initialize set Operator to Or; the copy constructor
 * copies the operator as it is, clones the field code through its runtime type and makes a new
 * list of the same value strings.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFRoutingFieldCondition : IMessage
    {
        /// <summary>
        /// Nullable, so a JSON null or an explicit assignment can leave it null even though
        /// construction sets Or.
        /// </summary>
        [JsonProperty("operator")]
        public EWorkflowRoutingConditionOperator? Operator { get; set; }

        [JsonProperty("fieldName")]
        public MCode FieldName { get; set; }

        [JsonProperty("operand")]
        public string Operand { get; set; }

        [JsonProperty("values")]
        public IList<string> Values { get; set; } = new List<string>();

        public MWFRoutingFieldCondition() {
            InitializeSpecificFields();
        }


        public MWFRoutingFieldCondition(MWFRoutingFieldCondition toCopy) {
            this.Operator = toCopy.Operator;
            this.FieldName = toCopy.FieldName != null ? (MCode)Activator.CreateInstance(toCopy.FieldName.GetType(), new object[] { toCopy.FieldName }) : null;
            this.Operand = toCopy.Operand;
            this.Values = new List<string>(toCopy.Values);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Operator = EWorkflowRoutingConditionOperator.Or;
        }

    }	// end of MWFRoutingFieldCondition	
}

/*
 * Combines child search filters under one operator, OR (0) or AND (1), and is itself a filter, so
 * groups nest into trees. Through the base class it serializes its runtime class name under
 * "sdstype", so renaming the class changes the JSON. Simplification walks the tree recursively and
 * keeps only the children that still constrain something.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Messages
{

    [Serializable]
    public class MDCObjectSearchFilterGroup : MDCObjectSearchFilterBase
	{

		public static readonly int OPERATOR_OR = 0;
		public static readonly int OPERATOR_AND = 1;

			// Fields
	

	[JsonProperty(PropertyName = "operator")]
		public int Operator;

	[JsonProperty(PropertyName = "filters")]
		public IList<MDCObjectSearchFilterBase> Filters = new List<MDCObjectSearchFilterBase>();


        public MDCObjectSearchFilterGroup()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterGroup( MDCObjectSearchFilterGroup toCopy)
            : base(toCopy)
        {
					Operator = toCopy.Operator;
	// The new list holds the same child filter objects, so changing a child through either group
	// affects both; a null source list throws ArgumentNullException.
	Filters = new List<MDCObjectSearchFilterBase>(toCopy.Filters);
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }  

public override MDCObjectSearchFilterBase computeSimplifiedCopy()
{
    List<MDCObjectSearchFilterBase> simplifiedFilters = new List<MDCObjectSearchFilterBase>(Filters.Count);

    foreach (MDCObjectSearchFilterBase filter in Filters)
    {
        MDCObjectSearchFilterBase simplifiedFilter = null;
        simplifiedFilter = filter.computeSimplifiedCopy();
        if (simplifiedFilter != null)
        {
            simplifiedFilters.Add(simplifiedFilter);
        }
    }

    // Example: for an AND group of three children where one simplifies to null, the result is a
    // new AND group of two. If only one child survives, it is returned alone and the operator is
    // dropped. If none survive, this returns null and a parent group drops it too.
    if (simplifiedFilters.Count == 0)
    {
        return null;
    }
    if (simplifiedFilters.Count == 1)
    {
        return simplifiedFilters[0];
    }

            return new MDCObjectSearchFilterGroup { Operator = Operator, Filters = simplifiedFilters };
}

	}
}

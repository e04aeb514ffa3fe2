/*
 * Fills observable collections of expression terms from the variables that Context.GetVariables
 * returns, for both ExpressionItem and ExpressionSample element types. AddExpressions applies the
 * requested category flags in a fixed order: Zone, Zones, Fields, Functions, Blob. Each flag goes
 * through a one-line helper to AddTerms, which filters and sorts through Variables. Each category
 * queries the context again. Terms are only appended, so calling twice adds duplicates.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IPSxCore.Expression;
using static IPSxCore.Core;

namespace RenvaVel
{
    public static class ExpressionExtension
    {
        /// <summary>
        /// The collection is filled in place and also returned. A null argument is replaced by a
        /// new collection, so callers must use the return value. Each category is sorted on its own
        /// and appended in flag order. For example, addZone plus addFields gives sorted Zone
        /// variables followed by sorted Fields variables, not one merged sorted list.
        /// </summary>
        public static ObservableCollection<ExpressionItem> AddExpressions(
            this ObservableCollection<ExpressionItem> terms,
            bool addZone = false,
            bool addZones = false,
            bool addFields = false,
            bool addFunctions = false,
            bool addBlobs = false)
        {
            if (terms == null)
                terms = new ObservableCollection<ExpressionItem>();

            if (addZone)
            {
                terms = AddZone(terms);
            }

            if (addZones)
            {
                terms = AddZones(terms);
            }

            if (addFields)
            {
                terms = AddFields(terms);
            }

            if (addFunctions)
            {
                terms = AddFuctions(terms);
            }

            if (addBlobs)
            {
                terms = AddBlob(terms);
            }

            return terms;
        }

        /// <summary>
        /// Uses the same flag order and null handling as the ExpressionItem overload, but fills
        /// ExpressionSample entries instead.
        /// </summary>
        public static ObservableCollection<ExpressionSample> AddExpressions(
            this ObservableCollection<ExpressionSample> terms,
            bool addZone = false,
            bool addZones = false,
            bool addFields = false,
            bool addFunctions = false,
            bool addBlobs = false)
        {
            if (terms == null)
                terms = new ObservableCollection<ExpressionSample>();

            if (addZone)
            {
                terms = AddZone(terms);
            }

            if (addZones)
            {
                terms = AddZones(terms);
            }

            if (addFields)
            {
                terms = AddFields(terms);
            }

            if (addFunctions)
            {
                terms = AddFuctions(terms);
            }

            if (addBlobs)
            {
                terms = AddBlob(terms);
            }

            return terms;
        }

        static ObservableCollection<ExpressionItem> AddZone(ObservableCollection<ExpressionItem> terms)
        {
            return AddTerms(new[] { "Zone" }, terms);
        }
        static ObservableCollection<ExpressionSample> AddZone(ObservableCollection<ExpressionSample> terms)
        {
            return AddTerms(new[] { "Zone" }, terms);
        }

        static ObservableCollection<ExpressionItem> AddZones(ObservableCollection<ExpressionItem> terms)
        {
            return AddTerms(new[] { "Zones" }, terms);
        }
        static ObservableCollection<ExpressionSample> AddZones(ObservableCollection<ExpressionSample> terms)
        {
            return AddTerms(new[] { "Zones" }, terms);
        }

        static ObservableCollection<ExpressionItem> AddFields(ObservableCollection<ExpressionItem> terms)
        {
            return AddTerms(new[] { "Fields" }, terms);
        }
        static ObservableCollection<ExpressionSample> AddFields(ObservableCollection<ExpressionSample> terms)
        {
            return AddTerms(new[] { "Fields" }, terms);
        }

        static ObservableCollection<ExpressionItem> AddFuctions(ObservableCollection<ExpressionItem> terms)
        {
            return AddTerms(new[] { "Functions" }, terms);
        }
        static ObservableCollection<ExpressionSample> AddFuctions(ObservableCollection<ExpressionSample> terms)
        {
            return AddTerms(new[] { "Functions" }, terms);
        }

        static ObservableCollection<ExpressionItem> AddBlob(ObservableCollection<ExpressionItem> terms)
        {
            return AddTerms(new[] { "Blob" }, terms);
        }
        static ObservableCollection<ExpressionSample> AddBlob(ObservableCollection<ExpressionSample> terms)
        {
            return AddTerms(new[] { "Blob" }, terms);
        }

        /// <summary>
        /// Each sample uses the variable's FullName for both constructor arguments. Variables with
        /// a null or empty FullName are skipped. The null check on terms covers direct calls to
        /// this helper.
        /// </summary>
        static ObservableCollection<ExpressionSample> AddTerms(string[] include, ObservableCollection<ExpressionSample> terms)
        {
            string[] exclude = new string[0];
            List<Variable> vars = Context.GetVariables();

            if (terms == null)
                terms = new ObservableCollection<ExpressionSample>();

            foreach (Variable var in Variables(include, vars, exclude))
            {
                if (string.IsNullOrEmpty(var.FullName))
                    continue;
                terms.Add(new ExpressionSample(var.FullName, var.FullName));
            }

            return terms;
        }

        /// <summary>
        /// This overload has no null check on terms. It is reached only through AddExpressions,
        /// which has already replaced a null collection. Each item wraps the whole Variable rather
        /// than just its name.
        /// </summary>
        static ObservableCollection<ExpressionItem> AddTerms(string[] include, ObservableCollection<ExpressionItem> terms)
        {
            string[] exclude = new string[0];
            List<Variable> vars = Context.GetVariables();

            foreach (Variable var in Variables(include, vars, exclude))
            {
                if (string.IsNullOrEmpty(var.FullName))
                    continue;
                terms.Add(new ExpressionItem(var));
            }

            return terms;
        }

        /// <summary>
        /// Returns the variables whose category is in include and not in exclude, in ascending
        /// FullName order, built by insertion sort. An empty include array lets every category
        /// through. The sort is quadratic in the number of matching variables.
        /// </summary>
        static List<Variable> Variables(string[] include, List<Variable> variables, string[] exclude)
        {
            List<Variable> sortedVariables = new List<Variable>();

            for (int i = 0; i < variables.Count; i++)
            {
                var variable = variables[i];
                // A null category is compared as an empty string. With include {"Zone"}, a
                // variable with no category is therefore skipped.
                var category = variable.Category ?? "";

                if (include.Length != 0 && !include.Contains(category))
                    continue;

                if (exclude.Length != 0 && exclude.Contains(category))
                    continue;

                for (int j = 0; j < sortedVariables.Count; j++)
                {
                    // The new variable is inserted before the first entry with a greater name, so
                    // equal names keep their arrival order. For example, with [A, C] already
                    // sorted, B is inserted at index 1, giving [A, B, C].
                    if (string.Compare(variable.FullName, sortedVariables[j].FullName) < 0)
                    {
                        sortedVariables.Insert(j, variable);
                        // Clearing the local marks the variable as already inserted, so the check
                        // below does not also append it at the end.
                        variable = null;
                        break;
                    }
                }

                if (variable != null) { sortedVariables.Add(variable); }
            }

            return sortedVariables;
        }

    }
}

using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System.Collections.ObjectModel;

namespace IPSxDesigner
{
    /// <summary>
    /// Class with extension methods for the ExpressionControl
    /// </summary>
    public static class ExpressionControlEx
    {
        /// <summary>
        /// Adds the page itself before its sub-pages, so samples follow the tree depth first, with
        /// each parent ahead of its children at any depth.
        /// </summary>
        private static void addPageType(PageDefinition pageDefinition, ref ObservableCollection<ExpressionSample> samples)
        {
            // The display name is put between quotes without escaping, so a name holding a quote
            // gives a sample expression that is not well formed.
            samples.Add(new ExpressionSample(pageDefinition.DisplayName, "Page.Type == \"" + pageDefinition.DisplayName + "\""));
            // Iterate through sub-pages of the current page.
            foreach (PageDefinition childPageDefinition in pageDefinition.Pages)
            {
                addPageType(childPageDefinition, ref samples);
            }
        }

        /// <summary>
        /// Method for adding page types to the expression builder.
        /// Iterates over the project tree to find page-types.
        /// </summary>
        /// <param name="samples">List of samples to add the samples to.</param>
        public static void AddPageTypes(ref ObservableCollection<ExpressionSample> samples)
        {
            // Without an open project nothing is added and the collection is left unchanged;
            // samples are only ever appended, never cleared.
            if (CyvaTixApi.Project.Current == null) return;
            // If there are no pages, then nothing to add.
            if (CyvaTixApi.Project.Current.Pages.Count == 0) return;
            // Iterate through the pages and add the type.
            foreach (PageDefinition pageDefinition in CyvaTixApi.Project.Current.Pages)
            {
                addPageType(pageDefinition, ref samples);
            }
        }

        /// <summary>
        /// Method for adding batch types to the expression builder.
        /// Iterates over the project tree to find batch-types.
        /// </summary>
        /// <param name="samples">List of samples to add the samples to.</param>
        public static void AddBatchTypes(ref ObservableCollection<ExpressionSample> samples)
        {
            // A single batch type is skipped, so a batch sample only appears when there are at
            // least two types to choose between.
            if (CyvaTixApi.Project.Current == null) return;
            // Only add batch types if there are more than one batch type.
            if (CyvaTixApi.Project.Current.Batches.Count > 1)
            {
                foreach (BatchDefinition batchDefinition in CyvaTixApi.Project.Current.Batches)
                {
                    samples.Add(new ExpressionSample(batchDefinition.DisplayName, "Batch.Type == \"" + batchDefinition.DisplayName + "\""));
                }
            }
        }

        /// <summary>
        /// Method for adding document types to the expression builder.
        /// Iterates over the project tree to find document-types.
        /// </summary>
        /// <param name="samples">List of samples to add the samples to.</param>
        public static void AddDocumentTypes(ref ObservableCollection<ExpressionSample> samples)
        {
            // One document type gives no sample, as with batches, while pages are listed even when
            // there is only one.
            if (CyvaTixApi.Project.Current == null) return;
            // If there are more than one document type, then add the types.
            if (CyvaTixApi.Project.Current.Documents.Count > 1)
            {
                foreach (DocumentDefinition document in CyvaTixApi.Project.Current.Documents)
                {
                    samples.Add(new ExpressionSample(document.DisplayName, "Document.Type == \"" + document.DisplayName + "\""));
                }
            }
        }

        /// <summary>
        /// Method for adding zones to the expression builder.
        /// Iterates over the project tree to find zones.
        /// </summary>
        /// <param name="samples">List of samples to add the samples to.</param>
        /// <param name="format">Optional format for the zone-names. If not provided, [zone.DisplayName] will be used.</param>
        public static void AddZones(ref ObservableCollection<ExpressionSample> samples, string format = null)
        {
            // Zones are only looked for when the project has at least one document.
            if (CyvaTixApi.Project.Current == null) return;
            // If there are no documents, then there are no zones.
            if (CyvaTixApi.Project.Current.Documents.Count == 0) return;

            // Iterate over all zones and add them.
            foreach (Zone zone in CyvaTixApi.Project.Current.GetZones())
            {
                // Default form for a zone named Front: "!IsNullOrEmpty(Image.Front)".
                string text = "!IsNullOrEmpty(Image." + zone.DisplayName + ")";

                // A given format replaces the default entirely; {0} takes the display name, so
                // "{0} != null" gives "Front != null". A format with no {0} gives the same text
                // for every zone.
                if (!string.IsNullOrEmpty(format))
                {
                    text = string.Format(format, zone.DisplayName);
                }

                samples.Add(new ExpressionSample(zone.DisplayName, text));
            }            
        }
    }
}

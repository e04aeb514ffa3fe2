namespace CyvaTixApi
{
    using System.Collections.Generic;
    using System.Linq;
    using IPSxCore;

    // What a capture flow does with its project's page, document and batch types, on each image after the project's
    // operations ran on it.
    public partial class DataFlow
    {
        private readonly List<KeyValuePair<Plugin, IPluginContext>> typed = new List<KeyValuePair<Plugin, IPluginContext>>();
        private Node typedPage;

        /// <summary>The project whose page, document and batch types the flow gives what it captures (none: no types).</summary>
        public Project Project { get; set; }

        /// <summary>The page type each step of a page type's operations belongs to (the run runs it on that type's pages only).</summary>
        public Dictionary<IPSxCore.Settings, PageDefinition> PageTypes { get; } = new Dictionary<IPSxCore.Settings, PageDefinition>();

        /// <summary>
        /// Publishes where the page handed on stands: Page.Index and Page.Count among the pages of its document (of its
        /// batch, out of a document), Document.Index and Document.Count among the documents of its batch, and the types
        /// of its document and batch.
        /// </summary>
        private void PublishPlace()
        {
            var node = Context.Node;
            var batch = node.GetParent(ItemType.Batch);
            var pages = node.RealParent.Children.Where(n => n.Type == ItemType.Page && !n.IsDeleted).ToList();
            var documents = batch?.Children.Where(n => n.Type == ItemType.Document && !n.IsDeleted).ToList() ?? new List<Node>();
            var variables = GlobalContext.Variables;
            variables["Page.Index"] = pages.IndexOf(node) + 1;
            variables["Page.Count"] = pages.Count;
            variables["Document.Index"] = documents.IndexOf(node.RealParent) + 1;
            variables["Document.Count"] = documents.Count;
            variables["Document.Type"] = (node.RealParent.Item as Document)?.Kind;
            variables["Batch.Type"] = (batch?.Item as Folder)?.Kind;
        }

        /// <summary>
        /// The types on the image handed on. On its page's first image, the page takes the first page type whose
        /// condition holds (Page.Type); that type's operations run on each image of its pages. On the page's last image
        /// (a duplex page's rear, as Delete takes a page), the first document type whose condition holds starts a
        /// document of that type at the page (the first document is of the default type when none holds), then the
        /// first batch type whose condition holds a batch of that type (the batch itself takes the type when it holds no
        /// other page). Each is counted, then named by its type's naming rule, a document's formula fields are filled, and
        /// the page is taken out when the type deletes its first page.
        /// </summary>
        private void ApplyTypes()
        {
            var variables = GlobalContext.Variables;
            var page = GlobalContext.Page;
            if (page == null)
                return;
            if (Context.Node != typedPage)
            {
                typedPage = Context.Node;
                var pageType = Project.Pages.FirstOrDefault(p => DraneTia.SetCounter.Holds(p.Condition, variables, false));
                if (pageType != null)
                    page.SetKind(pageType.IndexingType);
                variables["Page.Type"] = pageType?.DisplayName;
            }
            foreach (var step in typed.Where(s => PageTypes[s.Value.Settings].IndexingType == page.IndexingType))
                step.Key.Run(step.Value);
            if (GlobalContext.Duplex && !GlobalContext.Rear)
                return;
            bool delete = false;
            var separated = Project.Documents.Where(d => !string.IsNullOrWhiteSpace(d.Condition?.Expression)).ToList();
            var documentType = separated.FirstOrDefault(d => DraneTia.SetCounter.Holds(d.Condition, variables, false));
            if (documentType == null && separated.Count > 0 && GlobalContext.Document == null)
                documentType = Project.Documents.FirstOrDefault(d => d.IndexingType == TypesContext.DefaultDocumentType);
            if (documentType != null)
            {
                if (GlobalContext.Document?.Node.Children.All(c => c == Context.Node) != true)
                    Context.NewDocument(documentType.DisplayName);
                var document = GlobalContext.Document;
                document.SetKind(documentType.IndexingType);
                PublishPlace();
                Count(ItemType.Document, documentType.DisplayName);
                Context.DocumentPath = Project.GetName(ItemType.Document, variables, documentType.DisplayName) ?? Context.DocumentPath;
                DraneTia.ExtractData.Fill(document, variables);
                delete = documentType.DeleteFirstPage;
            }
            var batchType = Project.Batches.FirstOrDefault(b => DraneTia.SetCounter.Holds(b.Condition, variables, false));
            var batch = Context.Node.GetParent(ItemType.Batch);
            if (batchType != null && batch != null)
            {
                if (batch.Pages.Any(p => p != Context.Node))
                    batch = Context.NewBatch();
                ((Folder)batch.Item).SetKind(batchType.IndexingType);
                PublishPlace();
                Count(ItemType.Batch, batchType.DisplayName);
                batch.Name = Project.GetName(ItemType.Batch, variables, batchType.DisplayName) ?? batch.Name;
                delete |= batchType.DeleteFirstPage;
            }
            if (delete)
                Context.Node.Delete(true);
        }

        /// <summary>
        /// Counts one more batch or document of the type named kind (and of all types) in the counters of the managed
        /// project (of the project's folder when it is not managed, as ReadCounter reads them), then puts the counters
        /// in the variables the naming reads (so the first one is number 1).
        /// </summary>
        private void Count(ItemType type, string kind)
        {
            var variables = GlobalContext.Variables;
            if (ManagedProjectServiceFacade.ManagedProject == null)
                Project.IncrementCounter(Project.Path, type, kind);
            else
                ManagedProjectServiceFacade.LocalService.IncrementCounter(ManagedProjectServiceFacade.ManagedProject, type, kind);
            Project.GetCounters(type, ref variables);
        }
    }
}

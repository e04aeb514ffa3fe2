namespace CyvaTixApi
{
    using System.Collections.Generic;
    using System.Linq;
    using IPSxCore;

    // What a capture flow does with its project's page, document and batch types, on each image: the types place the
    // page at the project's first counter or Bates stamp (after its operations when it has none), and name the batch
    // and the document after the project's operations ran on it.
    public partial class DataFlow
    {
        private readonly List<KeyValuePair<Plugin, IPluginContext>> typed = new List<KeyValuePair<Plugin, IPluginContext>>();
        private Node typedPage;
        private bool deleting, takenOut;
        // The document and batch types the types started at the page, until they are named (Name).
        private NamedDefinition documentType, batchType;

        /// <summary>The project whose page, document and batch types the flow gives what it captures (none: no types).</summary>
        public Project Project { get; set; }

        /// <summary>
        /// The page, document or batch type each step of a type's operations belongs to (the run runs it on that type's
        /// pages, and on the pages of that type's documents and batches).
        /// </summary>
        public Dictionary<IPSxCore.Settings, IndexingDefinition> Definitions { get; } = new Dictionary<IPSxCore.Settings, IndexingDefinition>();

        /// <summary>
        /// Publishes where the page handed on stands: Page.Index and Page.DIndex of Page.Count and Page.DCount among the
        /// pages of its document (of its batch, out of a document), Document.Index and Document.Count among the documents
        /// of its batch, and the types of its document and batch.
        /// </summary>
        private void PublishPlace()
        {
            var node = Context.Node;
            var batch = node.GetParent(ItemType.Batch);
            var documents = batch?.Children.Where(n => n.Type == ItemType.Document && !n.IsDeleted).ToList() ?? new List<Node>();
            var variables = GlobalContext.Variables;
            Context.PublishPlace();
            variables["Document.Index"] = documents.IndexOf(node.RealParent) + 1;
            variables["Document.Count"] = documents.Count;
            variables["Document.Type"] = (node.RealParent.Item as Document)?.Kind;
            variables["Batch.Type"] = (batch?.Item as Folder)?.Kind;
        }

        /// <summary>
        /// The types on the image handed on, after the project's operations ran on it. On its page's first image (a
        /// duplex sheet's front, whose variables decide), the types place the page (Place) when they did not at the
        /// project's first counter or Bates stamp; the batch, then the document, they started at it is counted, its
        /// formula fields are filled, and it is named by its type's naming rule, and the page takes its type again in
        /// its new place (Name). The operations of the page's type, and of its document's and batch's, run on each
        /// image of the page; then, on the page's last image (a duplex page's rear, as Delete takes a page), the page is
        /// taken out when a type whose condition held at it deletes its first page. A document or batch whose page the
        /// types took out, or whose first page is a duplex sheet, keeps the reading of that page (of the sheet's front).
        /// The page's formula fields are filled when it takes its type, and again after the project's operations (Name).
        /// </summary>
        private void ApplyTypes()
        {
            if (GlobalContext.Page == null)
                return;
            Place();
            Name();
            bool delete = deleting && !(GlobalContext.Duplex && !GlobalContext.Rear);
            var parents = new[] { Context.Node.RealParent, Context.Node.GetParent(ItemType.Batch) };
            foreach (var step in TypedSteps())
                step.Key.Run(step.Value);
            if (delete)
                Context.Node.Delete(true);
            if (Context.Node.RealParent == null || GlobalContext.Duplex && !GlobalContext.Rear)
                GlobalContext.Separated.UnionWith(parents);
        }

        /// <summary>
        /// On the page's first image, the page takes the first page type whose condition holds (Page.Type), then the
        /// first document type whose condition holds starts a document of that type at the page (the first document is
        /// of the default type when none holds), then the first batch type whose condition holds a batch of that type
        /// (the batch itself takes the type when it holds no other page; the run's first batch is of the default type
        /// when none holds), and the page's place in them is published. Whether the types take the page out: a type
        /// whose condition held at it deletes its first page, or a page Delete among the operations of the page's
        /// types (the page-type separation wizard's) whose expression holds here, when the page is placed; the project's
        /// counters and Bates stamps pass over it, a counter giving it the number of the next page it counts.
        /// </summary>
        private bool Place()
        {
            if (GlobalContext.Page == null)
                return false;
            if (Context.Node != typedPage)
            {
                typedPage = Context.Node;
                TypePage();
                deleting = Separate();
                takenOut = deleting || TypedSteps().Any(s =>
                    s.Value.Settings is DraneTia.DeleteSettings { Page: true } delete && DraneTia.SetCounter.Holds(delete.Expression, GlobalContext.Variables, true));
            }
            return takenOut;
        }

        /// <summary>Whether the step is a counter or a Bates stack (SetCounter, HeaderAndFooters), which reads the page's place.</summary>
        private static bool Numbers(IPluginContext step) => step.Settings.Name is "SetCounter" or "HeaderAndFooters";

        /// <summary>The steps of the operations of the page handed on's type, and of its document's and its batch's.</summary>
        private List<KeyValuePair<Plugin, IPluginContext>> TypedSteps()
        {
            var types = new[] { Context.Node.RealParent, Context.Node.GetParent(ItemType.Batch) }
                .Select(p => (p?.Item as Folder)?.IndexingType).Concat(new[] { GlobalContext.Page.IndexingType }).ToList();
            return typed.Where(s => types.Contains(Definitions[s.Value.Settings].IndexingType)).ToList();
        }

        /// <summary>The page takes the first page type whose condition holds where it stands (Page.Type), and its formula fields.</summary>
        private void TypePage()
        {
            var pageType = Project.Pages.FirstOrDefault(p => DraneTia.SetCounter.Holds(p.Condition, GlobalContext.Variables, false));
            GlobalContext.Page.SetKind(pageType?.IndexingType);
            GlobalContext.Variables["Page.Type"] = pageType?.DisplayName;
            DraneTia.ExtractData.Fill(GlobalContext.Page, GlobalContext.Variables);
        }

        /// <summary>The documents and batches the types start at the page (see Place), their types kept for Name: whether a type whose condition held deletes the page.</summary>
        private bool Separate()
        {
            var variables = GlobalContext.Variables;
            var separated = Project.Documents.Where(d => !string.IsNullOrWhiteSpace(d.Condition?.Expression)).ToList();
            documentType = separated.FirstOrDefault(d => DraneTia.SetCounter.Holds(d.Condition, variables, false));
            bool delete = documentType?.DeleteFirstPage == true;
            if (documentType == null && separated.Count > 0 && GlobalContext.Document == null)
                documentType = Project.Documents.FirstOrDefault(d => d.IndexingType == TypesContext.DefaultDocumentType);
            if (documentType != null)
            {
                if (GlobalContext.Document?.Node.Children.All(c => c == Context.Node) != true)
                    Context.NewDocument(documentType.DisplayName);
                GlobalContext.Document.SetKind(documentType.IndexingType);
                PublishPlace();
            }
            batchType = Project.Batches.FirstOrDefault(b => DraneTia.SetCounter.Holds(b.Condition, variables, false));
            delete |= batchType?.DeleteFirstPage == true;
            var batch = Context.Node.GetParent(ItemType.Batch);
            bool alone = batch?.Pages.All(p => p == Context.Node) == true;
            if (batchType == null && alone && GlobalContext.PageIndex == 1 && Project.Batches.Any(b => !string.IsNullOrWhiteSpace(b.Condition?.Expression)))
                batchType = Project.Batches.FirstOrDefault(b => b.IndexingType == TypesContext.DefaultBatchType);
            if (batchType != null && batch != null)
            {
                if (!alone)
                    batch = Context.NewBatch();
                ((Folder)batch.Item).SetKind(batchType.IndexingType);
                PublishPlace();
            }
            return delete;
        }

        /// <summary>
        /// The batch, then the document, the types started at the page (Separate) is counted, its formula fields are
        /// filled, and it is named by its type's naming rule; the page then takes its type again (elsewhere, on its first
        /// image, its formula fields are filled again, after the project's operations). Once a page: the types are then let go.
        /// </summary>
        private void Name()
        {
            var variables = GlobalContext.Variables;
            var batch = Context.Node.GetParent(ItemType.Batch);
            if (batchType != null && batch != null)
            {
                Count(ItemType.Batch, batchType.DisplayName);
                DraneTia.ExtractData.Fill((Folder)batch.Item, variables);
                batch.Name = Project.GetName(ItemType.Batch, variables, batchType.DisplayName) ?? batch.Name;
            }
            if (documentType != null)
            {
                var document = GlobalContext.Document;
                Count(ItemType.Document, documentType.DisplayName);
                DraneTia.ExtractData.Fill(document, variables);
                // The naming reads the document's fields, as its formulas do.
                var values = new VariableCollection(variables);
                values.Add(document.GetVariables());
                Context.DocumentPath = Project.GetName(ItemType.Document, values, documentType.DisplayName) ?? Context.DocumentPath;
            }
            if (documentType != null || batchType != null)
                TypePage();
            else if (variables["Image.IsFirstStream"] is true)
                DraneTia.ExtractData.Fill(GlobalContext.Page, variables);
            documentType = batchType = null;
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


namespace IPSxCore
{
    public partial interface IContext
    {
        /// <summary>The name a new batch or document of the type (kind; the default one when null) gets from the variables.</summary>
        string GetName(ItemType type, VariableCollection variables, string kind);

        /// <summary>Sets the counter of the batch or document type.</summary>
        void SetCounter(ItemType type, string kind, int value);
    }

    public partial class Context
    {
        /// <summary>Without a project there are no types to name items after.</summary>
        public virtual string GetName(ItemType type, VariableCollection variables, string kind) => null;

        /// <summary>Without a project there are no counters to keep.</summary>
        public virtual void SetCounter(ItemType type, string kind, int value)
        {
        }
    }
}

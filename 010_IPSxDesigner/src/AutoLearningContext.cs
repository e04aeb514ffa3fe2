/*
 * Holds a summary and the root of a storage node tree, and finds the Nth document node by a
 * depth-first walk of that tree.
 */
using IPSxCore;

namespace IPSxDesigner;

public class AutoLearningContext
{
    public Node Storage { get; }
    public Summary Summary { get; }

    public AutoLearningContext(Summary summary, Node storage)
    {
        Summary = summary;
        Storage = storage;
    }

    public Node GetImage(ref int imageIndex)
    {
        if (Storage == null)
        {
            return null;
        }

        return GetImage(Storage, ref imageIndex);
    }

    private static Node GetImage(Node root, ref int imageIndex)
    {
        if (root.Type == ItemType.Document)
        {
            // imageIndex is 1-based and shared across the whole recursion: each document reached
            // decrements it, and the one that brings it to 0 or below is returned. For example,
            // index 2 skips the first document and returns the second, and 0 returns the first.
            // Children of a document are never searched.
            if (--imageIndex > 0)
            {
                return null;
            }

            return root;
        }

        if (!root.HasChildren())
        {
            return null;
        }

        foreach (var node in root.Children)
        {
            var subnode = GetImage(node, ref imageIndex);
            if (subnode != null)
            {
                return subnode;
            }
        }

        return null;
    }
}

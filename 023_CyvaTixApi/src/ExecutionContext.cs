/*
 * Carries the inputs and settings for one scan or flow step as values fixed at construction, since
 * every setter is private. Four constructors fill different subsets. The two short ones set only
 * the operation, the inputs and optionally the output, leaving Flow, Input, InsertPoint and
 * ScanContext null, the flags false and MaxPages zero. The two long ones also set the flow, the
 * insert point, the flags and a page limit that defaults to uint.MaxValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IPSxCore;

namespace CyvaTixApi
{
    public class ExecutionContext
    {
        public ExecutionContext(ScanOperation operation, IEnumerable<Node> inputs)
        {
            Operation = operation;
            Inputs = inputs;
        }

        public ExecutionContext(ScanOperation operation, IEnumerable<Node> inputs, Node output)
        {
            Operation = operation;
            Inputs = inputs;
            Output = output;
        }

        public ExecutionContext(DataFlow flow,
                                Node input, 
                                Node output, 
                                Node insertPoint, 
                                bool isRescanning, 
                                bool isFreeing, 
                                bool isAttaching,
                                ScanOperation operation, 
                                uint maxPages = uint.MaxValue,
                                ScanningContext scanningContext = null)
        {
            Flow = flow;

            Input = input;
            // Inputs always holds exactly this one node, so a null input gives a one-element list
            // containing null rather than an empty sequence.
            Inputs = new List<Node>() { Input };

            Output = output;
            InsertPoint = insertPoint;

            // A FlowHead insert point is replaced by its parent node; any other insert point, or
            // null, is kept as given.
            if (insertPoint != null && insertPoint.Type == ItemType.FlowHead)
            {
                InsertPoint = insertPoint.Parent;
            }

            IsRescanning = isRescanning;
            IsFreeing = isFreeing;
            IsAttaching = isAttaching;
            Operation = operation;
            MaxPages = maxPages;
            ScanContext = scanningContext;

        }

        public ExecutionContext(DataFlow flow,
                                IEnumerable<Node> inputs, 
                                Node output, 
                                Node insertPoint, 
                                bool isRescanning, 
                                bool isFreeing, 
                                ScanOperation operation, 
                                uint maxPages = uint.MaxValue)
        {
            Input = null;
            Flow = flow;

            // Input becomes the first node of a non-empty sequence and stays null for a null or
            // empty one. Count() and First() each enumerate inputs, so a lazily built sequence is
            // evaluated more than once here.
            if (inputs != null && inputs.Count() > 0)
            {
                Input = inputs.First();
            }

            Inputs = inputs;
           
            Output = output;
            InsertPoint = insertPoint;

            if (insertPoint != null && insertPoint.Type == ItemType.FlowHead)
            {
                InsertPoint = insertPoint.Parent;
            }

            // This constructor never sets IsAttaching or ScanContext, so they stay false and null.
            IsRescanning = isRescanning;
            IsFreeing = isFreeing;
            Operation = operation;
            MaxPages = maxPages;
        }

        public DataFlow Flow { get; private set; }
        public Node Input { get; private set; }
        public IEnumerable<Node> Inputs { get; private set; }
        public Node Output { get; private set; }
        public Node InsertPoint { get; private set; }

        public bool IsRescanning { get; private set; }
        public bool IsFreeing { get; private set; }
        public bool IsAttaching { get; private set; }
        public ScanOperation Operation { get; private set; }
        public uint MaxPages { get; private set; }

        public ScanningContext ScanContext { get; private set; }
    }
}

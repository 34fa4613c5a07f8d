using System;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Utilities.Core
{
    public class Tree<T>
    {
        private readonly List<Tree<T>> _children = new List<Tree<T>>();

        public Tree(T item)
        {
            Item = item;
        }

        public T Item { get; }
        public Tree<T> Parent { get; private set; }
        public IReadOnlyList<Tree<T>> Children => _children;
        // The host's values for this node's scope (on the root: the company file's context), by key.
        public IDictionary<object, object> Context { get; } = new Dictionary<object, object>();

        public Tree<T> AddChild(T item)
        {
            var child = new Tree<T>(item) { Parent = this };
            _children.Add(child);
            return child;
        }

        /// <summary>
        /// Runs one visit of this tree and returns what the selector reads off the visitor.
        /// </summary>
        public TResult Apply<TVisitor, TResult>(TVisitor visitor, Func<TVisitor, TResult> selector) where TVisitor : Visitor<T>
        {
            if (visitor.BeforeStartingVisit(this))
            {
                Visit(visitor);
                visitor.AfterFinishingVisit(this);
            }

            return selector(visitor);
        }

        private void Visit(Visitor<T> visitor)
        {
            visitor.ProcessNode(this);
            if (visitor.BeforeProcessingChildren())
            {
                // By index, so children added while visiting are visited too.
                for (var i = 0; i < _children.Count; i++)
                {
                    _children[i].Visit(visitor);
                }
            }

            visitor.AfterProcessingChildren();
        }
    }

    public abstract class Visitor<T>
    {
        public virtual bool BeforeStartingVisit(Tree<T> root) => true;
        public abstract void ProcessNode(Tree<T> node);
        public virtual bool BeforeProcessingChildren() => true;
        public virtual void AfterProcessingChildren() { }
        public virtual void AfterFinishingVisit(Tree<T> root) { }
    }

    public abstract class ApplyVisitor<T> : Visitor<T>
    {
        public override void ProcessNode(Tree<T> node) => Apply(node.Item);
        public abstract void Apply(T input);
    }

    /// <summary>
    /// Builds a tree of the same shape from the map of each node; Root is its root.
    /// </summary>
    public abstract class MapVisitor<TIn, TOut> : Visitor<TIn>
    {
        private readonly Stack<Tree<TOut>> _parents = new Stack<Tree<TOut>>();
        private Tree<TOut> _last;

        public Tree<TOut> Root { get; private set; }

        public abstract TOut Map(TIn input);

        public override void ProcessNode(Tree<TIn> node)
        {
            var item = Map(node.Item);
            _last = _parents.Count == 0 ? Root = new Tree<TOut>(item) : _parents.Peek().AddChild(item);
        }

        public override bool BeforeProcessingChildren()
        {
            _parents.Push(_last);
            return true;
        }

        public override void AfterProcessingChildren() => _last = _parents.Pop();
    }

    /// <summary>
    /// Yields the map of the first node of type T, or the default of TOut when there is none.
    /// </summary>
    public class FindOperationVisitor<T, TBase, TOut> : ApplyVisitor<TBase> where T : class, TBase
    {
        private readonly Func<T, TOut> _map;

        public FindOperationVisitor(Func<T, TOut> map)
        {
            _map = map;
        }

        private bool _found;

        public TOut Result { get; private set; }

        public override void Apply(TBase input)
        {
            if (!_found && input is T found)
            {
                _found = true;
                Result = _map(found);
            }
        }
    }
}

/*
 * Renders a tree as indented text, writing one line per node with ASCII branches that show where
 * the node sits. The base class tracks depth by raising IndentLevel before a node's children are
 * visited and lowering it afterwards. ProcessNode reads that depth to build a gutter and an arrow
 * prefix, then writes the node's ToString to the shared TextWriter; Apply does nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public class TextDescriptor<T> : TextDescriptorBase<T>
    {
        public TextDescriptor(TextWriter textWriter) : base(textWriter)
        {
        }

        public override void Apply(T input)
        {
        }

        public override void ProcessNode(Tree<T> node)
        {
            string nodeText = node.Item.ToString();

            var prefix = IndentLevel == 0 ? string.Empty : "+--->";
            var gutter = string.Empty;
            
            if(IndentLevel != 0)
            
            {
                var current = node.Parent;
                // The loop walks up one ancestor per indent level and prepends four spaces, then a
                // bar if that ancestor has later siblings or a space if it doesn't. Example: a
                // depth-2 node whose parent isn't the root's last child gets "     |    +--->
                // text".
                for (var i = 0; i < IndentLevel; i++)
                {
                    gutter = "    " + gutter;

                    // get the nesting for noting whether to add the "|" or just space " "
                    var parent = current.Parent;
                    gutter = parent != null && current != parent.Children.Last() ? "|" + gutter : " " + gutter;
                    current = parent;
                }
            }

            TextWriter.WriteLine(string.Format("{0}{1} {2}", gutter, prefix, nodeText));
        }
    }

    public abstract class TextDescriptorBase<T> : ApplyVisitor<T>
    {
        protected int IndentLevel;

        protected TextDescriptorBase(TextWriter textWriter)
        {
            TextWriter = textWriter;
            IndentLevel = 0;
        }

        public TextWriter TextWriter { get; private set; }

        [ExcludeFromCodeCoverage]
        public override bool BeforeProcessingChildren()
        {
            // Each increment must be matched by the decrement in AfterProcessingChildren, or every
            // later line is indented too deep.
            System.Threading.Interlocked.Increment(ref IndentLevel);
            return true;
        }

        [ExcludeFromCodeCoverage]
        public override void AfterProcessingChildren()
        {
            System.Threading.Interlocked.Decrement(ref IndentLevel);
        }
    }
}

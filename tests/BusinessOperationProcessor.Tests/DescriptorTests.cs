/*
 * Checks how the text and XML descriptors print a Tree of business operations and how
 * FindBusinessOperationVisitor picks a node. The trees are built from small operation classes
 * whose ToString gives the name they were built with. Each test walks a tree with Apply, passing a
 * visitor and a function that picks the visitor's result once the walk ends. ThreeLevels builds a
 * fresh tree on each call, so the child that the last test adds stays in that test's tree.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using VALNEVIK.ARLive.BusinessOperationProcessor;
using VALNEVIK.ARLive.BusinessOperationProcessor.Visitor;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;
using Xunit;

namespace BusinessOperationProcessor.Tests
{
    public class DescriptorTests
    {
        /// <summary>
        /// The name shows in every output; Other and Generic&lt;T&gt; differ from it only by type,
        /// which is what the XML element names show.
        /// </summary>
        private class Named : IBusinessOperation
        {
            public Named(string name) => Name = name;
            public string Name { get; }
            public override string ToString() => Name;
        }

        private class Other : Named
        {
            public Other(string name) : base(name) { }
        }

        private class Generic<T> : Named
        {
            public Generic(string name) : base(name) { }
        }

        /// <summary>
        /// Shape: root with children a and b, and a1 under a. a1 is the only Other, so it is what
        /// the find visitor must return.
        /// </summary>
        private static Tree<IBusinessOperation> ThreeLevels()
        {
            var root = new Tree<IBusinessOperation>(new Named("root"));
            root.AddChild(new Named("a")).AddChild(new Other("a1"));
            root.AddChild(new Named("b"));
            return root;
        }

        [Fact]
        public void TextDescriptorDrawsAnOutlineWithGutters()
        {
            // NewLine is fixed to \n so the expected string matches on every platform.
            var writer = new StringWriter { NewLine = "\n" };
            ThreeLevels().Apply(new TextDescriptor<IBusinessOperation>(writer), v => v);
            // The | on a1's line sits under a's +, carrying a's branch down to its later sibling
            // b.
            Assert.Equal(" root\n     +---> a\n     |    +---> a1\n     +---> b\n", writer.ToString());
        }

        [Fact]
        public void XmlDescriptorNestsElementsNamedByType()
        {
            var text = new StringWriter();
            ThreeLevels().Apply(new XmlDescriptor<IBusinessOperation>(new XmlTextWriter(text)), v => v);
            // EndsWith checks only the tail of what was written; childless nodes close as empty
            // elements.
            Assert.EndsWith("<Named name=\"root\"><Named name=\"a\"><Other name=\"a1\" /></Named><Named name=\"b\" /></Named>", text.ToString());
        }

        [Fact]
        public void XmlDescriptorGivesAGenericNodeAValidElementName()
        {
            var text = new StringWriter();
            new Tree<IBusinessOperation>(new Generic<int>("g")).Apply(new XmlDescriptor<IBusinessOperation>(new XmlTextWriter(text)), v => v);
            // The type name Generic`1 holds a backtick, which an XML name may not contain; the
            // expected element name has it escaped as _x0060_.
            Assert.Equal("Generic_x0060_1", XDocument.Parse(text.ToString()).Root.Name.LocalName);
        }

        [Fact]
        public void FindBusinessOperationVisitorMapsTheFirstOfItsType()
        {
            var tree = ThreeLevels();
            Assert.Equal("a1", tree.Apply(new FindBusinessOperationVisitor<Other, string>(o => o.Name), v => v.Result));
            // b1 is a second Other, later in the walk than a1. The result stays a1, so the visitor
            // keeps the first match.
            tree.Children[1].AddChild(new Other("b1"));
            Assert.Equal("a1", tree.Apply(new FindBusinessOperationVisitor<Other, string>(o => o.Name), v => v.Result));
            // With no Other in the tree, the result is null.
            Assert.Null(new Tree<IBusinessOperation>(new Named("x")).Apply(new FindBusinessOperationVisitor<Other, string>(o => o.Name), v => v.Result));
        }
    }
}

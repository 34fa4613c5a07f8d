using System.Xml;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.BusinessOperationProcessor
{
    public class XmlDescriptor<T> : ApplyVisitor<T>
    {
        private readonly XmlTextWriter _xmlTextWriter;

        public XmlDescriptor(XmlTextWriter xmlTextWriter)
        {
            _xmlTextWriter = xmlTextWriter;
        }

        /// <summary>
        /// Each node opens its element in Apply and closes it in AfterProcessingChildren, so
        /// elements nest the way the tree does.
        /// </summary>
        public override bool BeforeStartingVisit(Tree<T> root)
        {
            _xmlTextWriter.WriteStartDocument();
            return true;
        }

        public override void AfterFinishingVisit(Tree<T> root)
        {
            _xmlTextWriter.WriteEndDocument();
        }

        public override void AfterProcessingChildren()
        {
            _xmlTextWriter.WriteEndElement();
        }

        public override void Apply(T current)
        {
            // The element name is the runtime type name, encoded as a valid XML name (a generic
            // type's backtick becomes _x0060_), and the name attribute holds ToString(), so two
            // nodes of the same type can differ only in that attribute.
            _xmlTextWriter.WriteStartElement(XmlConvert.EncodeLocalName(current.GetType().Name));
            _xmlTextWriter.WriteAttributeString("name", current.ToString());
        }
    }
}

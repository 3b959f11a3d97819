namespace SampleStockWP.StockServiceReference {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Xml;
    using System.Xml.Schema;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Silverlight.Phone.ServiceReference", "3.7.0.0")]
    [System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny=true)]
    public partial class ArrayOfXElement : object, System.Xml.Serialization.IXmlSerializable {
        
        private System.Collections.Generic.List<System.Xml.Linq.XElement> nodesField = new System.Collections.Generic.List<System.Xml.Linq.XElement>();

        public ArrayOfXElement() {
            
        }
        
        public virtual System.Collections.Generic.List<System.Xml.Linq.XElement> Nodes {
            get {
                return this.nodesField;
            }
        }
        
        public virtual System.Xml.Schema.XmlSchema GetSchema() {
            return null;
        }
        
        public virtual void WriteXml(System.Xml.XmlWriter writer) {
            System.Collections.Generic.IEnumerator<XElement> enumerator99 = this.nodesField.GetEnumerator();
            while (enumerator99.MoveNext()) {
                ((System.Xml.Serialization.IXmlSerializable)(enumerator99.Current)).WriteXml(writer);
            }
        }
        
        public virtual void ReadXml(System.Xml.XmlReader reader) {
            while((reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    XElement nodeVar;
                    
                    nodeVar = new XElement("default");
                    ((System.Xml.Serialization.IXmlSerializable)(nodeVar)).ReadXml(reader);
                    this.Nodes.Add(nodeVar);
                }
                else {
                    reader.Skip();
                }
            }
        }
    }
}

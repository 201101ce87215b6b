// Stands in for Microsoft.AnalysisServices.Graphing.Node (Microsoft.AnalysisServices.Graphing.dll): a plan
// operator: its id, name, relative cost and properties (a property bag read through property descriptors).
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.AnalysisServices.Graphing
{
    public class Node : ICustomTypeDescriptor
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public int ID { get; set; }

        public string Name { get; set; }

        public double RelativeCost { get; set; }

        public PropertyDescriptorCollection Properties
        {
            get
            {
                List<PropertyDescriptor> list = new List<PropertyDescriptor>();
                foreach (string name in values.Keys)
                {
                    list.Add(new BagProperty(name));
                }
                return new PropertyDescriptorCollection(list.ToArray());
            }
        }

        public object this[string name]
        {
            get { return values.TryGetValue(name, out object value) ? value : null; }
            set { values[name] = value; }
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => AttributeCollection.Empty;
        string ICustomTypeDescriptor.GetClassName() => null;
        string ICustomTypeDescriptor.GetComponentName() => Name;
        TypeConverter ICustomTypeDescriptor.GetConverter() => null;
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => null;
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(System.Type editorBaseType) => null;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => EventDescriptorCollection.Empty;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(System.Attribute[] attributes) => EventDescriptorCollection.Empty;
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => Properties;
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(System.Attribute[] attributes) => Properties;
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        private sealed class BagProperty : PropertyDescriptor
        {
            public BagProperty(string name)
                : base(name, null)
            {
            }

            public override System.Type ComponentType => typeof(Node);
            public override bool IsReadOnly => false;
            public override System.Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => ((Node)component)[Name];
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) => ((Node)component)[Name] = value;
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}

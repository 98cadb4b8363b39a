// Replacement for the GUI library's property model, which the panels' designer code fills in:
// only the members that it sets.
namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Describes how a panel property maps to a model attribute.
    /// </summary>
    public class PropertyModel
    {
        public enum OperationValue
        {
            Undefined,
            Default
        }

        public string AttributeName { get; set; }

        public string AttributeType { get; set; }

        public OperationValue Operation { get; set; }
    }
}

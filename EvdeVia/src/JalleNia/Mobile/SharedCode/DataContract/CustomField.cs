using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    /// <summary>
    /// A registration field defined by the service; Key is also the parameter name its Value is
    /// sent under. FieldType is "input", "textarea", "drop", "check" or "radio".
    /// </summary>
    public class CustomField
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Label { get; set; }
        public string FieldType { get; set; }
        public bool IsRequired { get; set; }
        public List<CustomeFieldOption> Options { get; set; }
    }
}

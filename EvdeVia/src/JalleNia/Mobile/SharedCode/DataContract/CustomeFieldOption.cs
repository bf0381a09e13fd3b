/*
 * Label and value pair for a custom field choice.
 */
namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class CustomeFieldOption
    {
        public string Label { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// ToString returns Label, so list widgets that show items through ToString display the
        /// label.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }
    }
}

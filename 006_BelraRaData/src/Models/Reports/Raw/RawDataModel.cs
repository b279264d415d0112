/*
 * A read-only row for the raw data report that pairs a property name and its text value with an
 * optional step label.
 */
namespace BelraRa.Data.Models.Reports.Raw
{
    public class RawDataModel
    {
        public RawDataModel(string step, string propertyName, string value = null)
        {
            Step = step;
            PropertyName = propertyName;
            Value = value;
        }

        public RawDataModel(string propertyName, string value = null)
        {
            // Rows built without a step get an empty string here rather than null.
            Step = string.Empty;
            PropertyName = propertyName;
            Value = value;
        }

        public string Step { get; }

        public string PropertyName { get; }

        public string Value { get; }
    }
}

/*
 * Holds a field name paired with the text shown for it, both defaulting to empty.
 */
namespace eZReportor
{
    public class FieldAndDisplayField
    {
        public string Field = "";
        public string DisplayField = "";
        public FieldAndDisplayField()
        {
            Field = "";
            DisplayField = "";
        }
    }
}

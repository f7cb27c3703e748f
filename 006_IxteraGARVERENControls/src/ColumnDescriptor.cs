namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A column of the <see cref="ItemPicker"/>: the member it shows, its header and filter watermark.
    /// </summary>
    public class ColumnDescriptor
    {
        public string Header { get; set; }

        public string MemberName { get; set; }

        public string Watermark { get; set; }
    }
}

// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class IOSApi : NativeApi<IOSQuery>
    {
        public IOSApi(Agent agent, string deviceId)
            : base(agent, deviceId, "ios")
        {
        }

        public void TypeText(IOSQuery[] query, string text, int delay)
        {
            this.Send("typeText", new { query, text, delay });
        }

        public void ScrollToRow(IOSQuery[] query, int row, int section, IOSTableViewScrollPosition position)
        {
            this.Send("scrollToRow", new { query, row, section, position = position.ToString() });
        }

        public void ScrollToItem(IOSQuery[] query, int item, int section, IOSCollectionViewScrollPosition position)
        {
            this.Send("scrollToItem", new { query, item, section, position = position.ToString() });
        }

        public void SelectRow(IOSQuery[] query, int row, int section)
        {
            this.Send("selectRow", new { query, row, section });
        }

        public void SelectItem(IOSQuery[] query, int item, int section)
        {
            this.Send("selectItem", new { query, item, section });
        }

        public void SelectRowInComponent(IOSQuery[] query, int row, int component)
        {
            this.Send("selectRowInComponent", new { query, row, component });
        }

        public void TapSubviewAtIndex(IOSQuery[] query, int index)
        {
            this.Send("tapSubviewAtIndex", new { query, index });
        }

        public void DragCellToIndexPath(IOSQuery[] query, int fromRow, int fromSection, int toRow, int toSection)
        {
            this.Send("dragCellToIndexPath", new { query, fromRow, fromSection, toRow, toSection });
        }
    }
}

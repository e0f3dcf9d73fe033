// Stand-in for PanCardView's ItemAppearingEventArgs: the index of the card that appeared.
namespace PanCardView.EventArgs
{
    public class ItemAppearingEventArgs : System.EventArgs
    {
        public ItemAppearingEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }
}

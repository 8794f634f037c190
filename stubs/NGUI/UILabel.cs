// Stand-in for NGUI's UILabel: holds the text set on it.
public class UILabel : UIWidget
{
    public string text;
}

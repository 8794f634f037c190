// Stand-in for NGUI's UILabel: holds the text set on it (empty until set, as NGUI's).
public class UILabel : UIWidget
{
    public string text = string.Empty;
}

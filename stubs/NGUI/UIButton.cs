// Stand-in for NGUI's UIButton with this project's own addition SetUpEvent: the tap message
// OnClick calls the handler set up with its data.
public delegate void ClickEvent(object obj);

public class UIButton : UIButtonColor
{
    private ClickEvent mEvent;
    private object mData;

    public void SetUpEvent(ClickEvent evt, object data)
    {
        mEvent = evt;
        mData = data;
    }

    void OnClick()
    {
        if (isEnabled && mEvent != null)
        {
            mEvent(mData);
        }
    }
}

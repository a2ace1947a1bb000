using System;

public class ButtonController
{
    public static Action<bool> onClickEvent = delegate {};
}

using System;
using UnityEngine;
using UnityEngine.UI;

public class MessagePopup : MenuPanel
{
    public enum IconType
    {
        Info,
        Coins
    }

    public Image icon;
    public Text messageText;
    public Button[] buttons;
    public Text[] buttonTexts;
    private Action<int> callback;

    public void Setup(IconType iconType, string message, int buttonCount, Color[] colors, string[] texts, Action<int> callback)
    {
        icon.sprite = Resources.Load<Sprite>("Icons/" + iconType);
        messageText.text = message;
        for(int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(i < buttonCount);
            if(i < buttonCount)
            {
                buttons[i].GetComponent<Image>().color = colors[i];
                buttonTexts[i].text = texts[i];
            }
        }
        this.callback = callback;
        initiallySelected = new GameObject[] {buttons[0].gameObject};
    }

    public void ButtonPopupPressed(int index)
    {
        callback(index);
    }
}

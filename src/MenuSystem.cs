using System;
using SmartLocalization;
using UnityEngine;

public class MenuSystem : MonoBehaviour
{
    public MenuPanel firstScreen;
    public MessagePopup messagePopup;
    public MenuLayer guiLayer = new MenuLayer();
    public MenuLayer popupLayer = new MenuLayer();

    private void Awake()
    {
        popupLayer.below = guiLayer;
    }

    private void Start()
    {
        guiLayer.OpenPanel(firstScreen);
    }

    public void ShowPopupMessage(MessagePopup.IconType icon, string message, int buttonCount, Color[] colors, string[] texts, Action<int> callback)
    {
        messagePopup.Setup(icon, message, buttonCount, colors, texts, callback);
        popupLayer.OpenPanel(messagePopup);
    }

    public void ShowNoConnectionDialog()
    {
        string message = LanguageManager.Instance.GetTextValue("Popup.NoConnection.Message");
        string okButton = LanguageManager.Instance.GetTextValue("Popup.Generic.Ok");
        ShowPopupMessage(MessagePopup.IconType.Info, message, 1, new Color[] {Color.green}, new string[] {okButton}, (button) =>
        {
            popupLayer.CloseCurrent();
        });
    }
}

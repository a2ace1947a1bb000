using System.Collections.Generic;

// A stack of panels: one screen at a time on the gui layer, popups over the layer below.
public class MenuLayer
{
    public MenuLayer below;
    private List<MenuPanel> panels = new List<MenuPanel>();

    public MenuPanel Current
    {
        get
        {
            return panels.Count > 0 ? panels[panels.Count - 1] : null;
        }
    }

    public void OpenPanel(MenuPanel panel)
    {
        if(below == null && Current != null)
            Hide(Current);
        panels.Remove(panel);
        panels.Add(panel);
        panel.gameObject.SetActive(true);
        panel.OnOpened(null);
    }

    public void CloseCurrent()
    {
        if(Current == null)
            return;
        Hide(Current);
        panels.RemoveAt(panels.Count - 1);
        if(below == null && Current != null)
        {
            Current.gameObject.SetActive(true);
            Current.OnOpened(null);
        }
        else if(below != null && below.Current != null)
        {
            below.Current.OnClosedEvent();
        }
    }

    private void Hide(MenuPanel panel)
    {
        panel.OnWillClose();
        panel.gameObject.SetActive(false);
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator))]
public class MenuPanel : MonoBehaviour
{
    public GameObject[] initiallySelected;

    public Animator Animator
    {
        get
        {
            return GetComponent<Animator>();
        }
    }

    public MenuSystem MenuSystem
    {
        get
        {
            return MenuController.Instance.MenuSystem;
        }
    }

    public virtual void OnOpened(Hashtable data)
    {
        Animator.SetBool("Open", true);
        SelectInitial();
        RefreshCoins();
    }

    public virtual void OnWillClose()
    {
        Animator.SetBool("Open", false);
    }

    public virtual void RefreshCoins()
    {
    }

    public void OnClosedEvent()
    {
        SelectInitial();
    }

    public void ButtonOpenScreen(MenuPanel panel)
    {
        MenuSystem.guiLayer.OpenPanel(panel);
    }

    private void SelectInitial()
    {
        if(initiallySelected != null && initiallySelected.Length > 0)
            EventSystem.current.SetSelectedGameObject(initiallySelected[0]);
    }
}

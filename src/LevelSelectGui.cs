using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelSelectGui : MenuPanel
{
    public Button[] levelButtons;

    public override void OnOpened(Hashtable data)
    {
        base.OnOpened(data);
        RefreshSelf();
        SelectLastUnlocked();
    }

    public void RefreshSelf()
    {
        int unlocked = UnlockedCount();
        for(int i = 0; i < levelButtons.Length; i++)
            levelButtons[i].interactable = i < unlocked;
    }

    public void SelectLastUnlocked()
    {
        EventSystem.current.SetSelectedGameObject(levelButtons[UnlockedCount() - 1].gameObject);
    }

    private int UnlockedCount()
    {
        if(SaveManager.Instance.IsUnlockedAll())
            return levelButtons.Length;
        return Math.Min(SaveManager.Instance.GetUnlockedLevelCount(), levelButtons.Length);
    }
}

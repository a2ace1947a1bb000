/*
 * Records each press on this UI element as short or long. When the latest presses match a fixed
 * pattern, it marks the tutorial completed and loads the tutorial scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SuperSecret : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// A press held longer than 0.4 seconds counts as long, stored as true.
    /// </summary>
    private const float longTreshold = 0.4f;

    private float downStartedTime;

    private List<bool> taps;
    private List<bool> skip;
    
    public SuperSecret()
    {
        taps = new List<bool>();
        skip = new List<bool>()
        {
            false, false, false, true, false, true, false, false, false, true, true, false
        };
   }

    public void OnPointerDown(PointerEventData eventData)
    {
        downStartedTime = Time.time;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Every tap is kept, so taps grows with each press for the life of this object.
        taps.Add((Time.time - downStartedTime) > longTreshold);
        Check();
    }

    private void Check()
    {
        if(IsTailing(taps, skip))
        {
            SaveManager.Instance.RegisterTutorialCompleted();
                Hashtable loadLevelData = new Hashtable();
                loadLevelData[Keys.InitialStart] = true;
                SceneLoader.LoadLevel((int)Scenes.Tutorial, false, loadLevelData, true);    
        }
    }

    /// <summary>
    /// Compares the last skip.Count taps with the pattern, working backwards from the end. For
    /// example, with 15 taps and a 12-entry pattern, taps[14] is checked against skip[11], down to
    /// taps[3] against skip[0].
    /// </summary>
    private bool IsTailing(List<bool> list, List<bool> skip)
    {
        int listCount = list.Count;
        int skipCount = skip.Count;

        if(listCount < skipCount)
            return false;

        for(int i = 1; i <=  skip.Count; i++)
        {
            if(skip[skipCount - i] != list[listCount - i])
                return false;
        }

        return true;
    }
}

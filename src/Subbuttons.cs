/*
 * Tracks whether a group of sub-buttons is open, setting an Animator bool and enabling or
 * disabling the listed Buttons to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class Subbuttons : MonoBehaviour 
{
    private const string OpenParameter = "Open";
    public Animator animator;
    public Button[] objectsToHide;
	private int openParameterHash;
	private bool opened;

    public bool IsOpened
    {
        get
        {
            return opened;
        }
    }
	
	private void Awake()
	{
		// The hash is computed in Awake, so Open and Close must not run before it.
		openParameterHash = Animator.StringToHash(OpenParameter);
	}

    public void Reset()
    {
        // Clears the flag and disables the buttons without touching the animator, unlike Close.
        opened = false;
        SetObjectsActive(false);
    }

	public void Open()
	{
		animator.SetBool(openParameterHash, true);
		opened = true;
        SetObjectsActive(true);
	}

	public void Close()
	{
		animator.SetBool(openParameterHash, false);
		opened = false;
        SetObjectsActive(false);
	}
	
	public void Toggle()
	{
		if(opened)
		{
			Close();
		}
		else
		{
			Open();
		}
	}

    private void SetObjectsActive(bool active)
    {
        if(objectsToHide != null)
        {
            foreach(Button button in objectsToHide)
                button.enabled = active;
        }
    }
}

using UnityEngine;

[RequireComponent(typeof(MenuSystem))]
public class MenuController : MonoBehaviour
{
    public static MenuController Instance;

    public MenuSystem MenuSystem
    {
        get
        {
            return GetComponent<MenuSystem>();
        }
    }

    private void Awake()
    {
        Instance = this;
    }
}

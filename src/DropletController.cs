using UnityEngine;

public class DropletController : MonoBehaviour
{
}

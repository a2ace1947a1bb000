/*
 * Shows a character's name as this object's Text or, when the character's config has a
 * nameReplacement sprite, hides the Text and shows that sprite in the china Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterTextSwitchToChineese : MonoBehaviour
{
	[SerializeField, HideInInspector]
	private Text text;

	public Image china;

	private void Awake()
	{
		// UpdateName uses this reference, so Awake must have run first.
		text = GetComponent<Text>();
	}

	public void UpdateName(CharacterId id)
	{
		CharacterConfig ballPrefab = Database.Instance.GetBallPrefab(id);
		if (ballPrefab.nameReplacement != null)
		{
			text.enabled = false;
			china.enabled = true;
			china.sprite = ballPrefab.nameReplacement;
			return;
		}
		text.enabled = true;
		china.enabled = false;
	}
}

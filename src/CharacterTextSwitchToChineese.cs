using UnityEngine;
using UnityEngine.UI;

public class CharacterTextSwitchToChineese : MonoBehaviour
{
	[SerializeField, HideInInspector]
	private Text text;

	public Image china;

	private void Awake()
	{
		this.text = base.GetComponent<Text>();
	}

	public void UpdateName(CharacterId id)
	{
		CharacterConfig ballPrefab = Database.Instance.GetBallPrefab(id);
		// A name image hides the text label; without one, the image is hidden but keeps its old
		// sprite.
		if (ballPrefab.nameReplacement != null)
		{
			this.text.enabled = false;
			this.china.enabled = true;
			this.china.sprite = ballPrefab.nameReplacement;
			return;
		}
		this.text.enabled = true;
		this.china.enabled = false;
	}
}

using UnityEngine;

public class Database : MonoBehaviour
{
    public class CharacterEntry
    {
        public CharacterId id;
        public CharacterConfig character;
    }

    public static Database Instance;
    public CharacterEntry[] characters;
    public Color[] colors = {new Color(0.2f, 0.55f, 1f), new Color(0.6f, 0.6f, 0.6f)};

    private void Awake()
    {
        Instance = this;
        characters = new CharacterEntry[]
        {
            Entry(CharacterId.Ball, "Characters/ball", false, null),
            Entry(CharacterId.Cube, "Characters/cube", true, null),
            Entry(CharacterId.Dragon, "Characters/dragon", false, "Names/dragon")
        };
    }

    private CharacterEntry Entry(CharacterId id, string spriteResourceName, bool onlyVideoAd, string nameImage)
    {
        CharacterEntry entry = new CharacterEntry();
        entry.id = id;
        entry.character = new CharacterConfig();
        entry.character.spriteResourceName = spriteResourceName;
        entry.character.onlyVideoAd = onlyVideoAd;
        if(nameImage != null)
            entry.character.nameReplacement = Resources.Load<Sprite>(nameImage);
        return entry;
    }

    public CharacterEntry[] GetAllCharacters()
    {
        return characters;
    }

    public CharacterConfig GetBallPrefab(CharacterId id)
    {
        foreach(CharacterEntry entry in characters)
        {
            if(entry.id == id)
                return entry.character;
        }
        return null;
    }

    public Color GetColor(ColorType type)
    {
        return colors[(int)type];
    }
}

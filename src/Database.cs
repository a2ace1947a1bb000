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
            new CharacterEntry {id = CharacterId.Ball, character = new CharacterConfig {spriteResourceName = "Characters/ball"}},
            new CharacterEntry {id = CharacterId.Cube, character = new CharacterConfig {spriteResourceName = "Characters/cube", onlyVideoAd = true}},
            new CharacterEntry {id = CharacterId.Dragon, character = new CharacterConfig {spriteResourceName = "Characters/dragon", nameReplacement = Resources.Load<Sprite>("Names/dragon")}}
        };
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

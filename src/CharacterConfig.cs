using UnityEngine;

public class CharacterConfig
{
    public bool onlyVideoAd;
    public string spriteResourceName;
    public Sprite nameReplacement;
}

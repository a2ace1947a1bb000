/*
 * Cycles a ball sprite through random characters. Initializer polls until Database.Instance exists
 * and fills characterList with sprite resource names. Switch waits for that list, then loops. Each
 * pass gives the sibling BallSpriteAnimation a random entry, grows it from zero, blinks it a few
 * times and shrinks it back to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(BallSpriteAnimation))]
public class CharacterButton : MonoBehaviour
{
    private List<string> characterList;
    private BallSpriteAnimation anim;

    private void OnEnable()
    {
        anim = GetComponent<BallSpriteAnimation>();
        // Both coroutines start together, and Switch only needs characterList to become non-null,
        // so their start order does not matter.
        StartCoroutine(Initializer());
        StartCoroutine(Switch());
    }

    private IEnumerator Switch()
    {
        while(enabled)
        {
            // Waits while Initializer, running in parallel, has not loaded the list yet.
            if(characterList == null)
            {
                yield return null;
                continue;
            }

            if(anim == null || !gameObject.activeInHierarchy)
                yield break;

            // Random.Range with ints excludes the max, so Count lets every entry be picked.
            anim.Initialize(characterList[UnityEngine.Random.Range(0, characterList.Count)]);

            Vector3 scale = Vector3.zero;
            Vector3 step = Vector3.one * 0.05f;
            // Each frame adds 0.05 to every axis, and sqrMagnitude is 3·s², so growth stops once s
            // passes about 0.816. For example, s = 0.8 gives 1.92 and is the last scale shown
            // before the scale snaps to one.
            while(scale.sqrMagnitude < 2f)
            {
                anim.transform.localScale = scale;
                yield return null;
                scale += step;
            }

            scale = Vector3.one;
            anim.transform.localScale = Vector3.one;

            // Integer Range excludes 5, so this gives 1 to 4 blinks, each followed by a random
            // pause of 0.5 to 2 seconds.
            int blinks = UnityEngine.Random.Range(1, 5);
            while(blinks-- > 0)
            {
                anim.Blink();
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 2f));
            }

            while(scale.x > 0)
            {
                anim.transform.localScale = scale;
                yield return new WaitForFixedUpdate();
                scale -= step;
            }

            anim.transform.localScale = Vector3.zero;
        }
    }

    private IEnumerator Initializer()
    {
        while(true)
        {
            if(Database.Instance != null && characterList == null)
            {
                LoadAllCharacter();
                break;
            }

            yield return null;
        }
    }

    private void LoadAllCharacter()
    {
        characterList = new List<string>();
        foreach(Database.CharacterEntry entry in Database.Instance.GetAllCharacters())
        {
            // Characters flagged onlyVideoAd are left out of the rotation.
            if(!entry.character.onlyVideoAd)
            {
                characterList.Add(entry.character.spriteResourceName);
            }
        }
    }
}

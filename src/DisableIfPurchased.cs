/*
 * Hides its GameObject when the product named in the product field is already owned, rechecking on
 * enable and on focus change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class DisableIfPurchased : MonoBehaviour
{
	public string product;

	public void Check()
	{
		// SaveManager may not exist yet, so Check retries four frames later.
		if(SaveManager.Instance == null)
		{
			StartCoroutine(CheckLater());
			return;
		}

		// product must exactly match a Products name, or Enum.Parse throws.
		switch((Products)Enum.Parse(typeof(Products), product))
		{
			case Products.RemoveAds:
				if(SaveManager.Instance.IsRemoveAdsPurchased())
					gameObject.SetActive(false);
				break;
			case Products.UnlockAll:
				if(SaveManager.Instance.IsUnlockedAll())
					gameObject.SetActive(false);
				break;
		}
	}

	private IEnumerator CheckLater()
	{
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		Check();
	}

	private void OnEnable()
	{
		Check();
	}

	private void OnApplicationFocus(bool focus)
	{
		Check();
	}		
}

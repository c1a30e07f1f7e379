/*
 * Serializable holder that lets the inspector assign an array of UISprite references.
 */
using UnityEngine;

[System.Serializable]
public class Name
{
	public UISprite[] name;
}

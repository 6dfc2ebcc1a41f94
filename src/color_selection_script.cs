using UnityEngine;

/// <summary>
/// Holds the cloth sprite of each colour; pressing_script shows the chosen one.
/// </summary>
public class color_selection_script : MonoBehaviour
{

	public static color_selection_script instance;

	public Sprite[] cloth_color;

	void Awake ()
	{
		instance = this;
	}
}

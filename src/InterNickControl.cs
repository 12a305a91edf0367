using UnityEngine;

/// <summary>
/// The nick dialog: open while its panel is shown; Escape hides the panel.
/// </summary>
public class InterNickControl : Window {

	public GameObject panel;

	public override void OnEscape()
	{
		panel.SetActive(false);
	}

	public override bool IsDialogActive()
	{
		return panel.activeInHierarchy;
	}
}

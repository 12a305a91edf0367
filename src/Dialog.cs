/*
 * Contract for dialogs that respond to Escape and report whether they are active.
 */
using UnityEngine;

interface Dialog {

	void OnEscape();

    bool IsDialogActive();




}

/*
 * Abstract Unity component base class that leaves both Dialog members to its subclasses.
 */
using UnityEngine;

public abstract class Window : MonoBehaviour, Dialog{
    public abstract void OnEscape ();
    public abstract bool IsDialogActive ();
}

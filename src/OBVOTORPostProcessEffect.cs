/*
 * Defines a serializable two-value mode enum and a Unity component whose overridable Main method
 * has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public enum ColorCorrectionMode2 {
  Simple = 0,
  Advanced = 1
}

[Serializable]
public class OBVOTORPostProcessEffect : MonoBehaviour {
  public virtual void Main() {
  }
}

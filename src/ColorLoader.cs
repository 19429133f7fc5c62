using UnityEngine;

/// <summary>
/// Holds the car's material, which ColorPicker paints with the chosen colour.
/// </summary>
public class ColorLoader : MonoBehaviour {
  public Material mat;
}

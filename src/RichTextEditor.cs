using UnityEngine.UI;

/// <summary>
/// A standard RichTextEditor box – wraps the Unity text angine to allow for keyboard input.
/// </summary>
public class RichTextEditor : InputField {
 
}

using UnityEngine;

/// <summary>
/// Marks a card of TableCardList as one the list drags; it has no members of its own.
/// </summary>
public class UIDragEvent : MonoBehaviour
{
}

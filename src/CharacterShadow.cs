using UnityEngine;

/// <summary>The archer's shadow.</summary>
public class CharacterShadow : MonoBehaviour
{
}

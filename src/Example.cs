using UnityEngine;

/// <summary>
/// An empty component with no fields or behaviour.
/// </summary>
public class Example : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// A character that fights the heroes.
/// </summary>
public class Enemy : Character
{
}

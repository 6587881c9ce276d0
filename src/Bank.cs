using UnityEngine;

public class Bank : MonoBehaviour
{
	/// <summary>Distance between two neighbouring lots of a bank area.</summary>
	public const float LotOffset = 250;
}

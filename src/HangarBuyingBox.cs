using UnityEngine;

/// <summary>
/// The box that sells the vehicle in view at its price.
/// </summary>
public class HangarBuyingBox : MonoBehaviour
{
	public int Price { get; set; }
}

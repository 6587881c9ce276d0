using UnityEngine;

/// <summary>
/// One lot of the bank: the amount it sells and the label that shows it.
/// </summary>
public class BankLot : MonoBehaviour
{
	public int amount;
	public tk2dTextMesh lblAmount;
}

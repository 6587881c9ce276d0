/*
 * The box SetActionBoxType shows for Rented; it has no members.
 */
using UnityEngine;

public class HangarRentedBox : MonoBehaviour
{
}

/*
 * The box SetActionBoxType shows for Rent; it has no members.
 */
using UnityEngine;

public class HangarRentBox : MonoBehaviour
{
}

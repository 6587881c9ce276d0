/*
 * The box SetActionBoxType shows for Renting; it has no members.
 */
using UnityEngine;

public class HangarRentingBox : MonoBehaviour
{
}

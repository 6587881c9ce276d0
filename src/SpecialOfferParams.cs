/*
 * Static settings of the current offer, which SpecialOffer reads to decide which sale runs and on
 * what terms.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialOfferParams
{
	public static double EndTime { get; set; }
	public static int BankPosition { get; set; }
	public static string Currency { get; set; }
	public static int Amount { get; set; }
	public static List<int> TanksOnSale { get; set; }
	public static int SaleRatio { get; set; }
}

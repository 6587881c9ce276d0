using UnityEngine;

public class Bank : MonoBehaviour
{
	/// <summary>Distance between two neighbouring lots of a bank area.</summary>
	public const float LotOffset = 250;

	public static Bank Instance { get; private set; }

	public BankScrollableArea goldScrollArea;
	public BankScrollableArea silverScrollArea;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SetEachBankLot();
	}

	/// <summary>
	/// Shows on each lot its amount, or the sale amount where the special offer gives one.
	/// </summary>
	public void SetEachBankLot()
	{
		SetLots(goldScrollArea, "gold");
		SetLots(silverScrollArea, "silver");
	}

	void SetLots(BankScrollableArea area, string currency)
	{
		for (int i = 0; i < area.lots.Count; i++)
		{
			int amount;
			if (!SpecialOffer.Instance.GetSalePrice(i, currency, out amount))
				amount = area.lots[i].amount;
			area.lots[i].lblAmount.text = amount.ToString();
		}
	}
}

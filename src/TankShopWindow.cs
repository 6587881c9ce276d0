/*
 * Holds state for a tank selection panel: the previously active toggle, toggles and tank selector
 * pairs keyed by int, and a scroll position. The accessors below read their values from
 * HangarController.Instance, and Awake and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class TankShopWindow : MonoBehaviour
{
	#region structs
	/// <summary>
	/// Ties one user tank to its toggle control and to the object shown for double experience.
	/// </summary>
	public struct TankSelectorPair
	{
		public UserTank userTank;
		public tk2dUIToggleControl toggle;
		public GameObject sprDoubleExp;

		public TankSelectorPair(UserTank _userTank, tk2dUIToggleControl _toggle, GameObject sprDoubleExp)
		{
			this.userTank = _userTank;
			this.toggle = _toggle;
			this.sprDoubleExp = sprDoubleExp;
		}
	}
	#endregion   
	#region properties  
	protected tk2dUIToggleControl prevActiveToggleControl;
	protected Dictionary<int, tk2dUIToggleControl> cachedToggles;
	protected Dictionary<int, TankSelectorPair> selectors;
	protected float scrollPosition = -1f;
	#endregion

	/// <summary>
	/// This and the following accessors reread HangarController.Instance on every access, so
	/// nothing is cached here.
	/// </summary>
	protected HangarRentBox rentBox
	{
		get
		{
			return HangarController.Instance.rentBox;
		}
	}

	protected HangarRentingBox rentingBox
	{
		get
		{
			return HangarController.Instance.rentingBox;
		}
	}

	protected HangarRentedBox rentedBox
	{
		get
		{
			return HangarController.Instance.rentedBox;
		}
	}

	protected MeshFilter tankPanelBackground
	{
		get
		{
			return HangarController.Instance.bottomGuiPanel;	
		}
	}

	protected UserTank currentTank
	{
		get
		{
			return HangarController.Instance.CurrentTank;
		}
	}

	protected UserTank TankInView
	{
		get
		{
			return HangarController.Instance.TankInView;
		}
	}

	protected tk2dUIScrollableArea panel2d
	{
		get
		{
			return HangarController.Instance.tankPanel2d;
		}
	}

	protected AudioClip selectSound
	{
		get
		{
			return HangarController.Instance.tankSelectSound;
		}
	}

	private void Awake()
	{
	}
	
	private void Update()
	{
	}
}

using System;


#region --- Class ---
[Serializable]
public class ShopItemData
{
	private string _ItemImageName;
	private int _PayCount;
	private int _Price;

	public ShopItemData( string itemImageName, int payCount, int price ) {
		_ItemImageName = itemImageName;
		_PayCount = payCount;
		_Price = price;
	}

	#region --- Get Set ---
	public string ItemImageName {
		get { return _ItemImageName; }
	}

	/// <summary>
	/// How many of the item a purchase gives.
	/// </summary>
	public int PayCount {
		get { return _PayCount; }
	}

	/// <summary>
	/// The price in stars; gold packs are bought in the store instead.
	/// </summary>
	public int Price {
		get { return _Price; }
	}
	#endregion
}
#endregion

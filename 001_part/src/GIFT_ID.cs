/// <summary>
/// GIFT_START is 0 and GIFT_END is 4, so the members between them run from 1 to 3.
/// </summary>
[System.Serializable]
public enum GIFT_ID
{
		GIFT_START,
		GIFT_Coin,
		GIFT_Bag,
		GIFT_GemPanel,
		GIFT_END,
};

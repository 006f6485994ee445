// Stand-in for the Unibill billing plugin: a product of the inventory.
public class PurchasableItem
{
	public string Id { get; set; }
	public string localizedPriceString { get; set; }
	public decimal priceInLocalCurrency { get; set; }
	public string isoCurrencySymbol { get; set; }
}

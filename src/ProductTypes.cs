/// <summary>
/// Three product flavours, numbered 0 to 2 in declaration order.
/// </summary>
public enum ProductTypes
{
	Chocolate,
	Strawberry,
	Mint
}

namespace IapExtension
{
	/// <summary>
	/// 该枚举的值不能修改！！修改会导致底层的索引出错！
	/// </summary>

	public enum ProductType
	{
		/// <summary>
		/// Zero marks no product; the other values index purchase data.
		/// </summary>
		None = 0,
		Gem = 1,
		Theme = 2,
    }
}

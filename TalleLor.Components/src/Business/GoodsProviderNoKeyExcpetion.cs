/*
 * Thrown when rows are loaded with the template key before one is imported.
 */
using System;
namespace TalleLor.Components.Business
{
	/// <summary>
	/// 没有合法的密钥；抛出这个异常后，终止解密。
	/// </summary>
	public class GoodsProviderNoKeyExcpetion : Exception
	{
		public GoodsProviderNoKeyExcpetion(string message):base(message)
		{
		}
	}
}
